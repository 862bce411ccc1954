using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>Numbers typed into grid cells are posted by Issue, Return, Tab, Up and Down, and the edited cell is drawn again.</summary>
    public class GridEditTests
    {
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        private static void Send(Control target, Message m)
        {
            WndProc.Invoke(target, new object[] { m });
            Application.DoEvents();
        }

        private static DataGridView Display(ColumnView view)
        {
            return IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single();
        }

        /// <summary>Clicks a cell with the left button, as the window system sends it.</summary>
        private static void Click(ColumnView view, int row, string field)
        {
            var display = Display(view);
            var cell = display.GetCellDisplayRectangle(display.Columns.Cast<DataGridViewColumn>().Single(c => ((GridColumn)c.Tag).FieldName == field).Index, row, false);
            foreach (int message in new[] { 0x201, 0x202 })
                Send(display, Message.Create(display.Handle, message, (IntPtr)(0x202 - message), (IntPtr)(((cell.Y + 5) << 16) | (cell.X + 5))));
        }

        /// <summary>Types the text, then the key, into the grid or its open editor as the message loop passes them (a dialog key first to the parents).</summary>
        private static void Type(ColumnView view, string text, Keys key)
        {
            Func<Control> focused = () => (Control)(view.ActiveEditor as TextEdit)?.MaskBox ?? Display(view);
            foreach (char c in text)
                Send(focused(), Message.Create(focused().Handle, 0x102, (IntPtr)c, IntPtr.Zero));
            if (key == Keys.None)
                return;
            var target = focused();
            var m = Message.Create(target.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            if (target.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                Send(target, m);
        }

        /// <summary>Runs the command on a tab of the client's main window and gives the tab's form to the steps.</summary>
        private static void OnTab(string command, Action<Form> steps)
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            using (var dialogs = new PurchasingTests.DialogCloser())
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            {
                UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable[command].Invoke(null, null);
                Application.DoEvents();
                steps(tabs.SelectedPage.MdiChild);
                Assert.Empty(dialogs.Texts);
            }
        }

        /// <summary>The quantity typed into Issue Items' pick line is issued, whether Issue, Return or Tab ends it.</summary>
        [Fact]
        public void IssueItemsIssuesTheQuantityTypedIntoThePickLine()
        {
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name) VALUES (511, 'C511')");
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E511', 'Ed')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('IT511', 'Drill')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('511-A1', 511, 'IT511', 20)");
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 511;
            OnTab("IssueItems", tab =>
            {
                var screen = IssueReturnTests.Descendants(tab).OfType<IssueItemControl>().Single();
                var view = (ColumnView)PurchasingTests.Field(screen, "issueBinGridView");
                foreach (var key in new[] { Keys.None, Keys.Return, Keys.Tab })
                {
                    screen.IssueManager.EmployeeID = "E511";
                    typeof(IssueItemControl).GetMethod("ProcessItemEntry", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { "IT511", true });
                    Click(view, 0, "Quantity");
                    Type(view, key == Keys.Return ? "3" : key == Keys.Tab ? "2" : "4", key);
                    Assert.True(key == Keys.None || view.ActiveEditor == null);
                    ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(screen, "barItemIssue")).PerformClick();
                }
            });
            Assert.Equal(new object[] { 4L, 3L, 2L }, Enumerable.Range(0, 3).Select(i => TestDatabase.Scalar("SELECT Quantity FROM TRANS WHERE CribBin = '511-A1' AND TypeDescription = 'ISSUE' ORDER BY Transnumber LIMIT 1 OFFSET @p0", i)).ToArray());
            Assert.Equal(9L, TestDatabase.Scalar("SELECT SUM(Quantity) FROM CHECKOUT WHERE Employee = 'E511'"));
        }

        /// <summary>Receive takes the number typed on each line, the second line first; each Return posts its line.</summary>
        [Fact]
        public void ReceiveTakesTheNumbersTypedOnEachLineInAnyOrder()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name) VALUES (512, 'C512')");
            TestDatabase.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('512-A', 512, 'A', 'I512A', 0), ('512-B', 512, 'B', 'I512B', 0)");
            TestDatabase.Execute("INSERT INTO PO (Vendor, POStatusNo, Type) VALUES ('V512', 1, 0)");
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, CribBin, VendorNumber) SELECT MAX(PONumber), 'I512A', 10, '512-A', 'V512' FROM PO");
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, CribBin, VendorNumber) SELECT MAX(PONumber), 'I512B', 10, '512-B', 'V512' FROM PO");
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 512;
            ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Write("Options", "AutoReceiveReport", false); // no report files here
            OnTab("ReceiveItems", tab =>
            {
                var screen = IssueReturnTests.Descendants(tab).OfType<ReceiveItemsControl>().Single();
                var view = (ColumnView)PurchasingTests.Field(screen, "wxGridView1");
                Func<string, int> line = bin => Enumerable.Range(0, view.RowCount).Single(r => (string)view.GetRowCellValue(r, "CribBin") == bin);
                Click(view, line("512-B"), "RecdQuantity");
                Type(view, "3", Keys.Return);
                Click(view, line("512-A"), "RecdQuantity");
                Type(view, "6", Keys.Return);
                ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(screen, "barItemReceive")).PerformClick();
            });
            Assert.Equal(6L, TestDatabase.Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '512-A'"));
            Assert.Equal(3L, TestDatabase.Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '512-B'"));
        }

        /// <summary>In a list's Edit Grid, Down and Up save the row typed into and move to the next one.</summary>
        [Fact]
        public void EditGridDownAndUpSaveTheRowAndMove()
        {
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName) VALUES ('V5101', 'Acme 51'), ('V5102', 'Bolt 51')");
            OnTab("SupplierObjectList", tab =>
            {
                var host = IssueReturnTests.Descendants(tab).OfType<WxGridHost>().Single();
                ((DevExpress.XtraBars.BarButtonItem)PurchasingTests.Field(host, "barItemEditGrid")).Down = true;
                var view = (ColumnView)IssueReturnTests.Descendants(tab).OfType<WxGrid>().First().MainView;
                int first = Enumerable.Range(0, view.RowCount).Single(r => (string)view.GetRowCellValue(r, "VendorNumber") == "V5101");
                Click(view, first, "Phone");
                Type(view, "555-1", Keys.Down);
                Assert.Equal(first + 1, view.FocusedRowHandle);
                Type(view, "555-2", Keys.Up);
                Assert.Equal(first, view.FocusedRowHandle);
            });
            Assert.Equal("555-1", TestDatabase.Scalar("SELECT Phone FROM VENDOR WHERE VendorNumber = 'V5101'"));
            Assert.Equal("555-2", TestDatabase.Scalar("SELECT Phone FROM VENDOR WHERE VendorNumber = 'V5102'"));
        }

        /// <summary>A User Defined Fields name typed and Return shows as typed (the shown grid took Return and moved its row, and the cell was not drawn again).</summary>
        [Fact]
        public void AUserDefinedFieldsNameShowsAsTyped()
        {
            OnTab("UserDefinedFieldOptions", tab =>
            {
                var view = (ColumnView)IssueReturnTests.Descendants(tab).OfType<DevExpress.XtraGrid.GridControl>().Single().MainView;
                var display = Display(view);
                Click(view, 1, "Name");
                Type(view, "Dept 51", Keys.Return);
                Assert.Equal("Dept 51", display.Rows[1].Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.HeaderText == "Name").Value);
            });
            Assert.Equal("Dept 51", TestDatabase.Scalar("SELECT String FROM GlobalSettings WHERE KeyName = 'UserTables_User2Name'"));
        }
    }
}
