using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.PropertyPage.SupplierControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A supplier's Blanket PO tab (its Blanket box, its items saved, changed and deleted) and the Copy Blanket PO dialog.</summary>
    public class BlanketPoTests
    {
        /// <summary>The supplier's page opened by its key, on its Blanket PO tab, the supplier having blankets BL-{vendor}-1 and -2 and item I67 on the first.</summary>
        private static void OnBlanketTab(string vendor, Action<PropertyPageControl, SupplierBlanketPo> step)
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName) VALUES (@p0, 'Supplier 67')", vendor);
            TestDatabase.Execute("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1) VALUES ('I67', 'Drill 67'), ('I67B', 'Tap 67')");
            TestDatabase.Execute("INSERT INTO BlanketPO (BlanketNumber, VendorNumber) VALUES (@p0, @p1), (@p2, @p1)", "BL-" + vendor + "-1", vendor, "BL-" + vendor + "-2");
            TestDatabase.Execute("INSERT INTO AltVendor (ItemNumber, VendorNumber, BlanketPONo, Cost) SELECT 'I67', VendorNumber, BlanketPONo, 10 FROM BlanketPO WHERE BlanketNumber = @p0", "BL-" + vendor + "-1");
            using (new PurchasingTests.DialogCloser())
                LayoutTests.OnMain(tabs =>
                {
                    var page = IssueReturnTests.Descendants(LayoutTests.Open(tabs, "PropertyPageByKey", new PropertyPageViewByKeyCommand.CommandArgs(typeof(VENDOR), vendor))).OfType<PropertyPageControl>().First();
                    var tab = (SupplierBlanketPo)page.Find(typeof(SupplierBlanketPo));
                    page.SelectPageWithControl(tab);
                    Application.DoEvents();
                    step(page, tab);
                });
        }

        private static DevExpress.XtraGrid.Views.Grid.GridView Items(SupplierBlanketPo tab)
        {
            return (DevExpress.XtraGrid.Views.Grid.GridView)((WxGrid)LayoutTests.Field(tab, "wxGrid1")).MainView;
        }

        /// <summary>The Blanket box shows the blanket's number, not its key.</summary>
        [Fact]
        public void TheBlanketBoxShowsTheBlanketsNumber()
        {
            OnBlanketTab("V671", (page, tab) =>
                Assert.Equal("BL-V671-1", ((WxGridLookUpEdit)LayoutTests.Field(tab, "blanketPOGridLookupEdit")).Text));
        }

        /// <summary>An item added by Add is saved with the supplier; another added one is deleted.</summary>
        [Fact]
        public void AnItemAddedIsSavedAndAnotherDeleted()
        {
            OnBlanketTab("V672", (page, tab) =>
            {
                var view = Items(tab);
                ((BarItem)LayoutTests.Field(tab, "barItemAdd")).PerformClick();
                var added = (AltVendor)view.GetFocusedRow();
                added.ItemNumber = "I67B";
                added.VendorItemNumber = "S67";
                Assert.True(page.SaveCurrentObjectWithErrorDisplay(false));
                Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM AltVendor a JOIN BlanketPO b ON a.BlanketPONo = b.BlanketPONo WHERE a.ItemNumber = 'I67B' AND a.VendorNumber = 'V672' AND b.BlanketNumber = 'BL-V672-1'"));

                ((BarItem)LayoutTests.Field(tab, "barItemAdd")).PerformClick();
                view.FocusedRowHandle = Enumerable.Range(0, view.DataRowCount).Single(r => ((AltVendor)view.GetRow(r)).IsNew); // the added row, clicked
                Dispatcher.CommandTable["DeleteChildObjectCommand"].RequiresLicense = false;
                try { ((BarItem)LayoutTests.Field(tab, "barItemDelete")).PerformClick(); }
                finally { Dispatcher.CommandTable["DeleteChildObjectCommand"].RequiresLicense = true; }
                Assert.Equal(2, view.DataRowCount);
            });
            // the saved item's key is 0 while AltVendor's key is not the database's (mapping keyType User): an order with no supplier line would find it
            TestDatabase.Execute("DELETE FROM AltVendor WHERE VendorNumber = 'V672'");
        }

        /// <summary>A saved item's cost change is taken (its open-PO check reads PODETAIL.ReturnedDate) and saved.</summary>
        [Fact]
        public void ASavedItemsCostChangeIsSaved()
        {
            OnBlanketTab("V673", (page, tab) =>
            {
                var item = (AltVendor)Items(tab).GetRow(0);
                item.Cost = 27.75m;
                Assert.True(page.SaveCurrentObjectWithErrorDisplay(false));
                Assert.Equal(27.75, Convert.ToDouble(TestDatabase.Scalar("SELECT Cost FROM AltVendor WHERE VendorNumber = 'V673'")));
            });
        }

        /// <summary>A Case Size typed in an item's row is saved.</summary>
        [Fact]
        public void AnItemsCaseSizeIsSaved()
        {
            OnBlanketTab("V674", (page, tab) =>
            {
                var view = Items(tab);
                view.SetRowCellValue(0, view.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Single(c => c.Caption == "Case Size"), 6);
                Assert.True(page.SaveCurrentObjectWithErrorDisplay(false));
                Assert.Equal(6L, TestDatabase.Scalar("SELECT CaseSize FROM AltVendor WHERE VendorNumber = 'V674'"));
            });
        }

        /// <summary>Copy Blanket PO opens with its OK inside the window.</summary>
        [Fact]
        public void CopyBlanketPoShowsItsOk()
        {
            using (var form = new CopyBlanketPoForm())
            {
                form.Show();
                Application.DoEvents();
                var ok = IssueReturnTests.Descendants(form).OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Text == "OK");
                Assert.True(form.ClientRectangle.Contains(form.RectangleToClient(ok.RectangleToScreen(ok.ClientRectangle))), form.ClientSize + " " + form.RectangleToClient(ok.RectangleToScreen(ok.ClientRectangle)));
            }
        }
    }
}
