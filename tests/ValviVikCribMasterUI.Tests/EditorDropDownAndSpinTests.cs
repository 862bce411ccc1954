using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;
using static ValviVikCribMasterUI.Tests.LayoutTests;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>An empty-space layout item, a pick closed by ClosePopup, a drop-down with no room below, Up/Down in a grid's spin cell.</summary>
    public class EditorDropDownAndSpinTests
    {
        /// <summary>Manage Item Limits opens with no error, and a limit typed into its limits grid is saved.</summary>
        [Fact]
        public void ManageItemLimitsOpensAndALimitTypedInItsGridIsSaved()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1) VALUES ('I661', 'Item 661'), ('I662', 'Item 662')");
            TestDatabase.Execute("INSERT OR REPLACE INTO CraftCode (CraftCode, CraftDescription) VALUES ('C661', 'Craft 661')");
            using (var dialogs = new PurchasingTests.DialogCloser())
            {
                OnMain(tabs =>
                {
                    var control = IssueReturnTests.Descendants(Open(tabs, "ManageItemLimits")).OfType<ValviVik.CribMaster.UI.PropertyPage.CommonControls.ManageItemLimitsControl>().Single();
                    var items = (ColumnView)((WxGrid)Field(control, "wxGridLeft")).MainView;
                    items.FocusedRowHandle = Enumerable.Range(0, items.RowCount).Single(r => (string)items.GetRowCellValue(r, "ItemNumber") == "I661");
                    var limits = (ColumnView)Field(control, "wxGridView2");
                    GridRowTests.ClickAndType(limits, Enumerable.Range(0, limits.RowCount).Single(r => (string)limits.GetRowCellValue(r, "CraftCode") == "C661"), "Limit", "7");
                    limits.CloseEditor();
                    items.FocusedRowHandle = Enumerable.Range(0, items.RowCount).Single(r => (string)items.GetRowCellValue(r, "ItemNumber") == "I662");
                });
                Assert.Empty(dialogs.Texts);
            }
            Assert.Equal(7L, TestDatabase.Scalar("SELECT ItemLimit FROM ITEMLIMIT WHERE ItemNumber = 'I661' AND CraftCode = 'C661'"));
        }

        /// <summary>An employee picked by a double-click in Issue Items' drop-down fills the name at once.</summary>
        [Fact]
        public void IssueItems_AnEmployeePickedByADoubleClickFillsTheNameAtOnce()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E661', 'Pick 66')");
            OnMain(tabs =>
            {
                var control = IssueReturnTests.Descendants(Open(tabs, "IssueItems")).OfType<IssueItemControl>().Single();
                var box = ((PopupGridEdit)Field(control, "employeePopupGridEdit")).EditControl;
                var button = IssueReturnTests.Descendants(box).OfType<Button>().Single(b => b.Tag == box.Properties.Buttons[0]);
                FromLoop(
                    () => Click(button),
                    () =>
                    {
                        var grid = IssueReturnTests.Descendants(box.Properties.PopupControl).OfType<WxGrid>().First();
                        var view = (ColumnView)grid.MainView;
                        view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(r => (string)view.GetRowCellValue(r, "ID") == "E661");
                        var display = IssueReturnTests.Descendants(grid).OfType<DataGridView>().Single();
                        typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(display, new object[] { new DataGridViewCellEventArgs(0, display.CurrentCell.RowIndex) });
                    },
                    () => Assert.Equal("Pick 66", ((TextEdit)Field(control, "nameTextEdit")).Text));
            });
        }

        /// <summary>A serial's Crib-Bin drop-down with no room below its box opens above it, leaving the box and its button uncovered.</summary>
        [Fact]
        public void ASerialsCribBinDropDownWithNoRoomBelowOpensAboveItsBox()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1, ItemType, Serialized) VALUES ('T661', 'Wrench 661', 1, 1)");
            TestDatabase.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('1-661', 1, '661', 'T661', 1)");
            TestDatabase.Execute("INSERT OR REPLACE INTO ItemSerial (SerialID, ItemNumber, ItemType, SerialNumber, Status, CribBin) VALUES ('T661-1', 'T661', 1, '1', 1, '1-661')");
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            OnMain(tabs =>
            {
                Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(typeof(ValviVik.CribMaster.Data.ItemSerial), "T661-1"));
                Application.DoEvents();
                var info = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls.SerialInformation>().Single();
                var box = ((PopupGridEdit)Field(info, "cribBinPopupGridEdit")).EditControl;
                var main = tabs.MdiParent;
                main.Top += Screen.FromControl(box).WorkingArea.Bottom - 100 - box.PointToScreen(new Point(0, box.Height)).Y; // 100 px left below the box
                Application.DoEvents();
                var button = IssueReturnTests.Descendants(box).OfType<Button>().Single(b => b.Tag == box.Properties.Buttons[0]);
                FromLoop(
                    () => Click(button),
                    () =>
                    {
                        var dropDown = (ToolStripDropDown)Field(box, "dropDown", typeof(PopupBaseEdit));
                        Assert.True(dropDown.Visible);
                        Assert.True(dropDown.Bounds.Bottom <= box.PointToScreen(Point.Empty).Y, dropDown.Bounds + " over " + box.RectangleToScreen(box.ClientRectangle));
                        box.CancelPopupValue();
                    });
            });
        }

        /// <summary>In ProStock Manager, 2 typed into a drawer's Locker Count followed by Down is kept.</summary>
        [Fact]
        public void ProStockALockerCountTypedThenDownIsKept()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, CribType) VALUES (661, 'ProStock 661', 10)");
            Dispatcher.CommandTable["ProStockManager"].RequiresLicense = false;
            try
            {
                OnMain(tabs =>
                {
                    var page = IssueReturnTests.Descendants(Open(tabs, "ProStockManager")).OfType<ProstockManager>().Single();
                    ((LookUpEdit)Field(page, "psCribNumber")).EditValue = (short)661;
                    var drawers = (ColumnView)Field(page, "gridView2");
                    GridRowTests.ClickAndType(drawers, 0, "lockerCount", "2");
                    GridRowTests.Send(((TextEdit)drawers.ActiveEditor).MaskBox, 0x100, (int)Keys.Down);
                    Assert.Equal(2, Convert.ToInt32(drawers.GetRowCellValue(0, "lockerCount")));
                    Assert.Equal(1, drawers.FocusedRowHandle);
                });
            }
            finally { Dispatcher.CommandTable["ProStockManager"].RequiresLicense = true; }
        }
    }
}
