using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTabbedMdi;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls.PurchasingControls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A request line's second remark is saved; a PO made by Items To Order has its date.</summary>
    public class RemarkPoDateTests
    {
        /// <summary>Two remarks added on one request line's page (Add, type, Apply Changes) are both saved on the line (the second had key 0 again and, after the first save, no line).</summary>
        [Fact]
        public void TwoRemarksOnOneRequestLineAreBothSaved()
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            TestDatabase.Execute("INSERT INTO Request (ReqCreatedByID) VALUES ('*')");
            TestDatabase.Execute("INSERT INTO RequestDetail (ReqNo, ReqDetItemNumber, ReqDetQuantity, ReqDetAltVendorNo, ReqDetStatusNo) SELECT MAX(ReqNo), 'R5252', 2, 0, 0 FROM Request");
            object line = TestDatabase.Scalar("SELECT MAX(ReqDetNo) FROM RequestDetail");
            using (var main = new Form { IsMdiContainer = true, ClientSize = new System.Drawing.Size(1200, 850) })
            using (var tabs = new XtraTabbedMdiManager { MdiParent = main })
            using (IssueReturnTests.Answer(DialogResult.OK))
            {
                UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(typeof(RequestDetail), Convert.ToInt32(line)));
                Application.DoEvents();
                var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).ToList();
                foreach (string text in new[] { "first", "second" })
                {
                    page.OfType<SimpleButton>().Single(c => c.Name == "addRemarkButton").PerformClick();
                    var memo = page.OfType<MemoEdit>().Single(c => c.Name == "reqRemarkTextMemoEdit");
                    memo.EditValue = text;
                    memo.DataBindings[0].WriteValue();
                    page.OfType<Button>().Single(b => b.Text == "Apply Changes" && b.Visible).PerformClick();
                    Application.DoEvents();
                }
            }
            Assert.Equal(2L, TestDatabase.Scalar("SELECT COUNT(DISTINCT ReqRemHistoryNo) FROM RequestRemarkHistory WHERE ReqDetNo = @p0 AND ReqRemarkText IN ('first', 'second')", line));
        }

        /// <summary>The PO that Purchase in Items To Order makes has its Date Ordered and its crib's site.</summary>
        [Fact]
        public void ItemsToOrder_ThePOMadeHasItsDateAndSite()
        {
            PurchasingTests.SignIn();
            Dispatcher.Enabled = true;
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (5252, 'C5252', 'S5252')");
            TestDatabase.Execute("INSERT OR REPLACE INTO VENDOR (VendorNumber, VendorName) VALUES ('V5252', 'Supplier 5252')");
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, CribBin, Cost, NeedQuantity, Quantity, Crib, PendingOrderType) VALUES ('V5252', 'I5252', '5252-A', 2.5, 3, 3, 5252, 0)");
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 5252;
            using (new PurchasingTests.DialogCloser())
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new XtraTabbedMdiManager { MdiParent = main })
            {
                UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["AuthorizePurchasing"].Invoke(null, null);
                var control = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<AuthorizePurchasing>().Single();
                ((BindingSource)PurchasingTests.Field(control, "ordersBindingSource")).List.Cast<ValviVik.CribMaster.BOL.Managers.EachOrderData>().Single(o => o.VendorNumber == "V5252").OrderQuantity = 3;
                ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(control, "purchaseBarButton")).PerformClick();
            }
            Assert.Equal("S5252|1", TestDatabase.Scalar("SELECT SiteID || '|' || (PODate IS NOT NULL) FROM PO WHERE PONumber = (SELECT PONumber FROM PODETAIL WHERE Item = 'I5252')"));
        }
    }
}
