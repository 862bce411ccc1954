using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.PropertyPage.InventoryControls;
using Xunit;
using static ValviVikCribMasterUI.Tests.LayoutTests;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>Lookups by name that ignore case meet two properties differing only in case (EMPLOYEE ID/Id, KIT KITNUMBER/KitNumber).</summary>
    public class LookupTests
    {
        /// <summary>(a) Issue Items: an employee picked, the Employee box left by Tab and clicked into again, a second employee picked by a double click: the issue goes to the second, with no error.</summary>
        [Fact]
        public void IssueItems_AnEmployeeRepickedAfterTheBoxIsEnteredAgainGetsTheIssue()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E701', 'Ann 70'), ('E702', 'Bob 70')");
            TestDatabase.Execute("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1, DefaultQty) VALUES ('I70', 'Drill 70', 1)");
            TestDatabase.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('1-70', 1, '70', 'I70', 5)");
            Exception error = null;
            ThreadExceptionEventHandler onError = (s, e) => error = error ?? e.Exception;
            Application.ThreadException += onError;
            try
            {
                OnMain(tabs =>
                {
                    ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 1;
                    var control = IssueReturnTests.Descendants(Open(tabs, "IssueItems")).OfType<IssueItemControl>().Single();
                    var box = ((PopupGridEdit)Field(control, "employeePopupGridEdit")).EditControl;
                    var button = IssueReturnTests.Descendants(box).OfType<Button>().Single(b => b.Tag == box.Properties.Buttons[0]);
                    Action<string> pick = id =>
                    {
                        var grid = IssueReturnTests.Descendants(box.Properties.PopupControl).OfType<WxGrid>().First();
                        var view = (ColumnView)grid.MainView;
                        view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(r => (string)view.GetRowCellValue(r, "ID") == id);
                        var display = IssueReturnTests.Descendants(grid).OfType<DataGridView>().Single();
                        typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(display, new object[] { new DataGridViewCellEventArgs(0, display.CurrentCell.RowIndex) });
                    };
                    FromLoop(
                        () => Click(button),
                        () => pick("E701"),
                        () => Press(box.MaskBox, Keys.Tab),
                        () => Click(box.MaskBox),
                        () => Click(button),
                        () => pick("E702"),
                        () => Assert.Equal("Bob 70", ((TextEdit)Field(control, "nameTextEdit")).Text));
                    typeof(IssueItemControl).GetMethod("ProcessItemEntry", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { "I70", true });
                    ((DevExpress.XtraBars.BarItem)Field(control, "barItemIssue")).PerformClick();
                });
            }
            finally { Application.ThreadException -= onError; }
            Assert.Null(error);
            Assert.Equal("E702", TestDatabase.Scalar("SELECT IssuedTo FROM TRANS WHERE CribBin = '1-70' AND TypeDescription = 'ISSUE'"));
        }

        /// <summary>(b) Two items typed one after the other into the empty last row of a kit item's Kit tab are saved with the kit.</summary>
        [Fact]
        public void ItemsTypedIntoAKitsKitTabAreSavedWithTheKit()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1, ItemType) VALUES ('K70', 'Kit 70', 4), ('K70A', 'Bit 70', 0), ('K70B', 'Key 70', 0)");
            using (new PurchasingTests.DialogCloser())
                OnMain(tabs =>
                {
                    var page = Open(tabs, "PropertyPageByKey", new PropertyPageViewByKeyCommand.CommandArgs(typeof(INVENTRY), "K70"));
                    var property = IssueReturnTests.Descendants(page).OfType<PropertyPageControl>().Single();
                    property.TabbedControl.SelectedTabPage = property.TabbedControl.TabPages.Cast<DevExpress.XtraLayout.LayoutControlGroup>().Single(t => t.Text == "Kit");
                    Application.DoEvents();
                    var kit = IssueReturnTests.Descendants(page).OfType<KitBuildingControl>().Single();
                    var view = (ColumnView)((LazyChildrenGridControl)Field(kit, "lazyChildrenGridControl1")).GridControl.MainView;
                    var display = IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single();
                    for (int row = 0; row < 2; row++)
                    {
                        GridRowTests.ClickAndType(view, row, "ItemNumber", row == 0 ? "K70A" : "K70B"); // the empty last row
                        GridRowTests.ClickAndType(view, row, "Quantity", "2");
                        Press(((TextEdit)view.ActiveEditor).MaskBox, Keys.Enter);
                        Application.DoEvents();
                        Press(display, Keys.End); // to the last cell
                        Application.DoEvents();
                        Press(display, Keys.Enter); // Enter in the last cell ends the row
                        Application.DoEvents();
                    }
                    IssueReturnTests.Descendants(page).OfType<Button>().Single(b => b.Text == "Apply Changes" && b.Visible).PerformClick();
                    Application.DoEvents();
                });
            Assert.Equal("K70A,K70B", TestDatabase.Scalar("SELECT GROUP_CONCAT(ItemNumber) FROM (SELECT ItemNumber FROM KIT WHERE KitNumber = 'K70' ORDER BY KitSequence)"));
        }
    }
}
