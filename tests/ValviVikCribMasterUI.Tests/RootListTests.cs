using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.CNSControls;
using ValviVik.CribMaster.UI.PropertyPage.CommonControls;
using Xunit;
using static ValviVikCribMasterUI.Tests.LayoutTests;
using static ValviVikCribMasterUI.Tests.NewRowTests;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A row of a list that saves each row by itself, refused by a rule as it is saved.</summary>
    public class RootListTests
    {
        /// <summary>In Common Item Numbers' Edit mode a number typed into the items grid's new-item row without attributes is refused once as the row is left; the row keeps the focus, two Escapes drop it and nothing is saved.</summary>
        [Fact]
        public void ARefusedNewCommonItemIsShownOnceAndTwoEscapesDropIt()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO ClassDef (ClassNo, ParentClassNo, ClassIDCode, ClassName) VALUES (7001, 0, 'D', 'I70 Drills'), (7002, 7001, 'T', 'I70 Twist')");
            TestDatabase.Execute("INSERT OR REPLACE INTO AttributeDef (AttributeDefNo, AttributeClassNo, AttributeName, AttributeTypeNo, AttributeIDCode, AttributeSequence, ValueOptional, UseValueList) VALUES (7001, 7002, 'Diameter', 1, 'D', 1, 0, 0)");
            TestDatabase.Execute("DELETE FROM CommonItem WHERE ClassNo = 7002");
            TestDatabase.Execute("INSERT INTO CommonItem (CINumber, ClassNo, CIRevision) VALUES ('N700', 7002, 1)");
            Dispatcher.CommandTable["CommonItemNumbers"].RequiresLicense = false;
            GridViewManager.IsAutoPopulate = true; // as the main window does
            try
            {
                using (var dialogs = new PurchasingTests.DialogCloser())
                {
                    OnMain(tabs =>
                    {
                        var screen = IssueReturnTests.Descendants(Open(tabs, "CommonItemNumbers")).OfType<CommonItemNumberControl>().Single();
                        ((BarItem)Field(screen, "barButtonCommonItemOnly")).PerformClick();
                        ((BarButtonItem)Field(screen, "bGridEditMode")).Down = true;
                        // the class is focused directly (its click is CommonItemNumbersTests' job): a new item made while no class is active has no attributes to refuse it
                        var classes = (TreeList)Field(screen, "treeList1");
                        classes.FocusedNode = classes.FindNodeByFieldValue("ClassName", "I70 Twist");
                        var view = (ColumnView)((WxGrid)Field(screen, "wxGrid2")).MainView;
                        int rows = view.RowCount;
                        GridRowTests.ClickAndType(view, rows, "CINumber", "N701");
                        GridRowTests.ClickAndType(view, rows - 1, "CINumber", string.Empty); // N700's row: the new one is left
                        Assert.True(view.IsNewItemRow(view.FocusedRowHandle));
                        Key(((TextEdit)view.ActiveEditor).MaskBox, Keys.Escape); // the cell's edit
                        Key(IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single(), Keys.Escape); // the row
                        Assert.Equal(rows, view.RowCount);
                    });
                    Assert.True(dialogs.Texts.Count(t => t.Contains("Attribute required")) == 1, string.Join(" / ", dialogs.Texts));
                }
            }
            finally { Dispatcher.CommandTable["CommonItemNumbers"].RequiresLicense = true; GridViewManager.IsAutoPopulate = false; }
            Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM CommonItem WHERE ClassNo = 7002")); // N700 alone
        }

        /// <summary>In Manage Item Limits a limit of -2 typed over an item's limit is refused once as the item is left; the item keeps the focus, Escape gives the old limit back, and nothing is saved.</summary>
        [Fact]
        public void ARefusedItemLimitIsShownOnceAndEscapeGivesTheOldLimitBack()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1) VALUES ('I701', 'Item 701'), ('I702', 'Item 702')");
            TestDatabase.Execute("INSERT OR REPLACE INTO CraftCode (CraftCode, CraftDescription) VALUES ('C701', 'Craft 701')");
            TestDatabase.Execute("DELETE FROM ITEMLIMIT WHERE ItemNumber = 'I701'");
            TestDatabase.Execute("INSERT INTO ITEMLIMIT (CraftCode, ItemNumber, ItemLimit, ItemLimitInterval, ItemLimitIntervalType, ItemLimitOption) VALUES ('C701', 'I701', 5, 1, 0, 0)");
            using (var dialogs = new PurchasingTests.DialogCloser())
            {
                OnMain(tabs =>
                {
                    var control = IssueReturnTests.Descendants(Open(tabs, "ManageItemLimits")).OfType<ManageItemLimitsControl>().Single();
                    var items = (ColumnView)((WxGrid)Field(control, "wxGridLeft")).MainView;
                    int i701 = Enumerable.Range(0, items.RowCount).Single(r => (string)items.GetRowCellValue(r, "ItemNumber") == "I701");
                    items.FocusedRowHandle = i701;
                    var limits = (ColumnView)Field(control, "wxGridView2");
                    int c701 = Enumerable.Range(0, limits.RowCount).Single(r => (string)limits.GetRowCellValue(r, "CraftCode") == "C701");
                    GridRowTests.ClickAndType(limits, c701, "Limit", "-2");
                    limits.CloseEditor();
                    items.FocusedRowHandle = Enumerable.Range(0, items.RowCount).Single(r => (string)items.GetRowCellValue(r, "ItemNumber") == "I702");
                    Assert.Equal(i701, items.FocusedRowHandle);
                    var shown = IssueReturnTests.Descendants(items.GridControl).OfType<DataGridView>().Single();
                    Assert.True(shown.Focused); // the item keeps the focus once the message is closed
                    Key(shown, Keys.Escape);
                    Key(shown, Keys.Escape);
                    Assert.Equal(5, limits.GetRowCellValue(c701, "Limit"));
                    items.FocusedRowHandle = Enumerable.Range(0, items.RowCount).Single(r => (string)items.GetRowCellValue(r, "ItemNumber") == "I702");
                    Assert.NotEqual(i701, items.FocusedRowHandle);
                });
                Assert.True(dialogs.Texts.Count(t => t.Contains("must be 0 or greater")) == 1, string.Join(" / ", dialogs.Texts));
            }
            Assert.Equal(5L, TestDatabase.Scalar("SELECT ItemLimit FROM ITEMLIMIT WHERE ItemNumber = 'I701' AND CraftCode = 'C701'"));
        }
    }
}
