using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Controls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>Receive and Issue Items as a user drives them.</summary>
    public class ReceiveIssueTests
    {
        private static long Long(string sql, params object[] values)
        {
            return Convert.ToInt64(TestDatabase.Scalar(sql, values));
        }

        /// <summary>After 4 of 10 are received the line shows 6 open and no Recd; Receive again with nothing typed writes nothing.</summary>
        [Fact]
        public void APartlyReceivedLineIsNotReceivedAgain()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (521, 'C521', 'S521')");
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 521;
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('521-A', 521, 'A', 'I521', 40)");
            TestDatabase.Execute("INSERT INTO PO (Vendor, POStatusNo, Type, VendorPO) VALUES ('V521', 1, 0, 'VPO521')");
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, CribBin, VendorNumber) SELECT MAX(PONumber), 'I521', 10, '521-A', 'V521' FROM PO");
            object lineId = TestDatabase.Scalar("SELECT MAX(ID) FROM PODETAIL");
            ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Write("Options", "AutoReceiveReport", false); // no report files here
            using (var dialogs = new PurchasingTests.DialogCloser())
            using (var control = new ReceiveItemsControl())
            using (var form = new Form())
            {
                form.Controls.Add(control);
                form.Show();
                var view = (GridView)IssueReturnTests.Descendants(control).OfType<WxGrid>().Single().MainView;
                view.FocusedRowHandle = 0;
                view.FocusedColumn = view.Columns["RecdQuantity"];
                view.ShowEditor();
                ((DevExpress.XtraEditors.TextEdit)view.ActiveEditor).MaskBox.Text = "4";
                var receive = (DevExpress.XtraBars.BarItem)PurchasingTests.Field(control, "barItemReceive");
                receive.PerformClick();
                Assert.Equal(6, view.GetRowCellValue(0, "Quantity"));
                Assert.Equal(0, view.GetRowCellValue(0, "RecdQuantity"));
                receive.PerformClick();
                Assert.Empty(dialogs.Texts);
            }
            Assert.Equal(44L, Long("SELECT BinQuantity FROM STATION WHERE CribBin = '521-A'"));
            Assert.Equal(6L, Long("SELECT Quantity FROM PODETAIL WHERE ID = @p0", lineId));
            Assert.Equal(1L, Long("SELECT COUNT(*) FROM TRANS WHERE CribBin = '521-A' AND TypeDescription = 'RECEIVE'"));
        }

        /// <summary>Issue with the Employee box empty is refused with the checkout's rule message and writes nothing.</summary>
        [Fact]
        public void AnIssueWithNoEmployeeIsRefused()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name) VALUES (522, 'C522')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, DefaultQty) VALUES ('IT522', 'Drill', 1)");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('522-A1', 522, 'IT522', 10)");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 522;
            var dialogs = new System.Text.StringBuilder();
            using (IssueReturnTests.Answer(DialogResult.OK, dialogs))
            using (var control = new IssueItemControl())
            {
                control.CreateControl();
                if (control.IssueManager == null)
                    control.Reset();
                control.IssueManager.EmployeeID = string.Empty; // the Employee box left empty
                typeof(IssueItemControl).GetMethod("ProcessItemEntry", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { "IT522", true });
                ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(control, "barItemIssue")).PerformClick();
            }
            Assert.Contains("Employee required", dialogs.ToString());
            Assert.Equal(10L, Long("SELECT BinQuantity FROM STATION WHERE CribBin = '522-A1'"));
            Assert.Equal(0L, Long("SELECT COUNT(*) FROM CHECKOUT WHERE CribBin = '522-A1'"));
            Assert.Equal(0L, Long("SELECT COUNT(*) FROM TRANS WHERE CribBin = '522-A1'"));
        }
    }
}
