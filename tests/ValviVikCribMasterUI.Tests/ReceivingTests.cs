using System;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.UI.Controls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// Receiving: the Receive Items screen (ReceiveItemsControl, as the "ReceiveItems" command
    /// makes it) lists the open PO lines of the crib and, on Receive, the BOL ReceiveSelector puts
    /// the received quantity into the line's bin and closes the line.
    /// </summary>
    public class ReceivingTests
    {
        [Fact]
        public void ReceiveItems_ReceiveMovesQuantityIntoBinAndClosesLine()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (56, 'J056', 'S56')");
            ContextHelper.CurrentCrib = 56;
            TestDatabase.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('56-A', 56, 'A', 'I56', 1)");
            TestDatabase.Execute("INSERT INTO PO (Vendor, POStatusNo, Type) VALUES ('V56', 1, 0)");
            object poNumber = TestDatabase.Scalar("SELECT MAX(PONumber) FROM PO");
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, CribBin, VendorNumber) VALUES (@p0, 'I56', 4, '56-A', 'V56')", poNumber);
            object lineId = TestDatabase.Scalar("SELECT MAX(ID) FROM PODETAIL");
            ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Write("Options", "AutoReceiveReport", false); // no report files here

            Exception screenError = null;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            System.Windows.Forms.Application.ThreadException += onError;
            using (var dialogs = new PurchasingTests.DialogCloser())
            using (var control = new ReceiveItemsControl())
            using (var form = new System.Windows.Forms.Form())
            {
                form.Controls.Add(control);
                form.Show(); // binds as when the tab shows it
                // Each listed line comes in whole unless the user types less; a second Receive finds it received.
                ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(control, "barItemReceive")).PerformClick();
                ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(control, "barItemReceive")).PerformClick();
                Assert.Empty(dialogs.Texts);
            }
            System.Windows.Forms.Application.ThreadException -= onError;
            Assert.True(screenError == null, screenError?.ToString());

            Assert.Equal(5L, TestDatabase.Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '56-A'"));
            Assert.Equal(0L, TestDatabase.Scalar("SELECT Quantity FROM PODETAIL WHERE ID = @p0", lineId));
            Assert.NotNull(TestDatabase.Scalar("SELECT Received FROM PODETAIL WHERE ID = @p0", lineId) as DateTime?);
        }

        [Fact]
        public void ASNList_ReceiveASNsReceivesTheLinkedPOLines()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (57, 'J056b', 'S57')");
            ContextHelper.CurrentCrib = 57;
            TestDatabase.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('57-A', 57, 'A', 'I57', 0)");
            TestDatabase.Execute("INSERT INTO PO (Vendor, POStatusNo, Type) VALUES ('V57', 1, 0)");
            object poNumber = TestDatabase.Scalar("SELECT MAX(PONumber) FROM PO");
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, CribBin, VendorNumber) VALUES (@p0, 'I57', 3, '57-A', 'V57')", poNumber);
            object lineId = TestDatabase.Scalar("SELECT MAX(ID) FROM PODETAIL");
            TestDatabase.Execute("INSERT INTO ASN (RecordType, PackingListNumber, VendorNumber) VALUES (1, 5701, 'V57')");
            object asnId = TestDatabase.Scalar("SELECT MAX(ASNID) FROM ASN");
            TestDatabase.Execute("INSERT INTO ASNDETAIL (ASNID, PODOriginalSeqNo, Quantity, UnitCost, CurrentStatus) VALUES (@p0, @p1, 3, 1.25, 1)", asnId, lineId);

            using (var dialogs = new PurchasingTests.DialogCloser())
            using (var control = new ASNListControl())
            using (var form = new System.Windows.Forms.Form())
            {
                form.Controls.Add(control);
                form.Show(); // loads the ASNs and their lines
                ((System.Windows.Forms.Control)PurchasingTests.Field(control, "asnDetailGrid")).Focus(); // the user goes to the lines
                System.Windows.Forms.Application.DoEvents();
                ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(control, "chooseAllButton")).PerformClick();
                // The toolbar is worked out again when the user moves between the grids.
                ((System.Windows.Forms.Control)PurchasingTests.Field(control, "asnGrid")).Focus();
                ((System.Windows.Forms.Control)PurchasingTests.Field(control, "asnDetailGrid")).Focus();
                System.Windows.Forms.Application.DoEvents();
                ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(control, "receiveASNsButton")).PerformClick();
                Assert.Empty(dialogs.Texts);
            }

            Assert.Equal(3L, TestDatabase.Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '57-A'"));
            Assert.NotNull(TestDatabase.Scalar("SELECT Received FROM PODETAIL WHERE ID = @p0", lineId) as DateTime?);
        }
    }
}
