using System;
using System.Linq;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class PurchasingTests
    {
        private static long Scalar(string sql, params object[] values)
        {
            return Convert.ToInt64(TestDatabase.Scalar(sql, values));
        }

        /// <summary>
        /// Authorising purchases puts the ordered quantities of a supplier's pending orders on one
        /// new PO: an order bought in full leaves the pending list, one bought in part keeps the rest;
        /// a supplier that does not exist gets an error and no PO.
        /// </summary>
        [Fact]
        public void PurchaserPutsOrderedQuantitiesOnNewPOs()
        {
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName) VALUES ('V71', 'Supplier 71')");
            TestDatabase.Execute("INSERT OR IGNORE INTO Crib (Crib, SiteID) VALUES (771, 'S771')");
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, Quantity, Cost, Crib, PendingOrderType) VALUES ('V71', 'IT71A', 5, 2.5, 771, 1), ('V71', 'IT71B', 8, 1, 771, 1), ('NOV71', 'IT71C', 3, 1, 771, 1)");

            Purchaser purchaser = Purchaser.Create(PurchaseActionType.Purchase);
            purchaser.SelectionFlags = PendingOrder.SelectionFlags.Global;
            purchaser.IncludeAutoPurchase = true;
            EachOrderData full = purchaser.EachOrderList.Single(x => x.ItemNumber == "IT71A");
            EachOrderData part = purchaser.EachOrderList.Single(x => x.ItemNumber == "IT71B");
            EachOrderData unknown = purchaser.EachOrderList.Single(x => x.ItemNumber == "IT71C");
            Assert.Same(purchaser, full.GetAncestor(typeof(IPendingOrderSelector)));
            full.OrderQuantity = full.OriginalQuantity;
            part.OrderQuantity = 3;
            unknown.OrderQuantity = 3;
            purchaser.PrePurchaseCheck();
            purchaser = purchaser.Save();

            int po = Assert.Single(purchaser.NewPONumberList);
            Assert.Equal(po, purchaser.FirstPoNumber);
            Assert.Equal("V71", TestDatabase.Scalar("SELECT Vendor FROM PO WHERE PONumber = @p0", po));
            Assert.Equal(5, Scalar("SELECT Quantity FROM PODETAIL WHERE PONumber = @p0 AND Item = 'IT71A'", po));
            Assert.Equal(3, Scalar("SELECT Quantity FROM PODETAIL WHERE PONumber = @p0 AND Item = 'IT71B'", po));
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM PendingOrder WHERE ItemNumber = 'IT71A'"));
            Assert.Equal(5, Scalar("SELECT Quantity FROM PendingOrder WHERE ItemNumber = 'IT71B'"));
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM PendingOrder WHERE ItemNumber = 'IT71C'"));
            AVendor failed = purchaser.AVendorList.Single(x => x.VendorNumber == "NOV71");
            Assert.False(string.IsNullOrEmpty(failed.ErrorMessage));
        }

        /// <summary>
        /// Copying blanket PO lines to a new blanket of another supplier makes the blanket and a
        /// supplier line for each chosen item with the new expiration date; a target that exists
        /// already is refused as "new".
        /// </summary>
        [Fact]
        public void CopyBlanketPoCopiesChosenLinesToTheTargetBlanket()
        {
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName) VALUES ('V72', 'From'), ('V73', 'To')");
            TestDatabase.Execute("INSERT INTO BlanketPO (BlanketNumber, VendorNumber, InactiveBlanketPO) VALUES ('B72', 'V72', 0)");
            long blanket = Scalar("SELECT BlanketPONo FROM BlanketPO WHERE BlanketNumber = 'B72'");
            TestDatabase.Execute("INSERT INTO AltVendor (ItemNumber, VendorNumber, Cost, BlanketPONo) VALUES ('IT72A', 'V72', 4, @p0), ('IT72B', 'V72', 6, @p0)", blanket);

            CopyBlanketPo copy = CopyBlanketPo.Create();
            copy.FromSupplier = "V72";
            copy.FromBlanketPoNumber = "B72";
            Assert.Equal(2, copy.BlanketPoItems.Count);
            copy.ToSupplier = "V73";
            copy.IsNewBlanketPo = true;
            copy.ToBlanketPoNumber = "B72";
            copy.ToExpirationDate = new DateTime(2030, 1, 1);
            copy.SelectedBlanketPoItems.Add(copy.BlanketPoItems.Single(x => x.ItemNumber == "IT72A"));
            Assert.True(copy.IsValid);
            copy = copy.Save();

            Assert.NotNull(copy.ToBlanketPoObject);
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM AltVendor WHERE VendorNumber = 'V73' AND ItemNumber = 'IT72A' AND Cost = 4 AND BlanketPONo = @p0", copy.ToBlanketPoObject.BlanketPONo));
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM AltVendor WHERE VendorNumber = 'V73' AND ItemNumber = 'IT72B'"));

            CopyBlanketPo again = CopyBlanketPo.Create();
            again.ToSupplier = "V73";
            again.IsNewBlanketPo = true;
            again.ToBlanketPoNumber = "B72";
            Assert.False(again.IsValid);
        }

        /// <summary>
        /// A PO line not yet received moves to another supplier line of its item: it goes on a new
        /// PO of that supplier at the supplier's price, and its old PO, left empty, is deleted.
        /// </summary>
        [Fact]
        public void ChangePODetailSupplierMovesTheLineToTheNewSuppliersPO()
        {
            TestDatabase.Execute("INSERT INTO AltVendor (ItemNumber, VendorNumber, VendorItemNumber, Cost) VALUES ('IT75', 'V75', 'A', 2), ('IT75', 'V76', 'B', 3)");
            long oldLine = Scalar("SELECT RecNumber FROM AltVendor WHERE VendorNumber = 'V75' AND ItemNumber = 'IT75'");
            long newLine = Scalar("SELECT RecNumber FROM AltVendor WHERE VendorNumber = 'V76' AND ItemNumber = 'IT75'");
            TestDatabase.Execute("INSERT INTO PO (Vendor, POStatusNo, Type) VALUES ('V75', 3, 2)");
            long oldPO = Scalar("SELECT MAX(PONumber) FROM PO");
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, VendorNumber, AltVendorNo, Cost) VALUES (@p0, 'IT75', 4, 'V75', @p1, 2)", oldPO, oldLine);
            int id = (int)Scalar("SELECT MAX(ID) FROM PODETAIL");

            ChangePODetailSupplier change = ChangePODetailSupplier.Create(id);
            Assert.Equal(oldPO, change.PONumber);
            change.AltVendorNo = (int)oldLine;
            Assert.False(change.IsValid);
            change.AltVendorNo = (int)newLine;
            change = change.Save();

            Assert.True(change.DeleteExistingPO);
            Assert.NotEqual(oldPO, change.PONumber);
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM PO WHERE PONumber = @p0", oldPO));
            Assert.Equal("V76", TestDatabase.Scalar("SELECT Vendor FROM PO WHERE PONumber = @p0", change.PONumber));
            Assert.Equal(3, Scalar("SELECT Cost FROM PODETAIL WHERE ID = @p0 AND PONumber = @p1 AND VendorItemNumber = 'B'", id, change.PONumber));
        }

        /// <summary>
        /// A recovery bill takes in the unbilled transactions of its supplier's consigned bins of
        /// its site (once); processing sells an invoiced bill's lines out of consignment and marks it
        /// paid, while an open bill stays open.
        /// </summary>
        [Fact]
        public void RecoveryBillCollectsConsignedUsageAndIsPaidWhenProcessed()
        {
            TestDatabase.Execute("INSERT OR IGNORE INTO Crib (Crib, SiteID) VALUES (776, 'S776')");
            TestDatabase.Execute("INSERT INTO AltVendor (ItemNumber, VendorNumber) VALUES ('IT76', 'V77')");
            long altVendor = Scalar("SELECT RecNumber FROM AltVendor WHERE ItemNumber = 'IT76'");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, AltVendorNo) VALUES ('IT76', @p0)", altVendor);
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity, ConsignmentOption, ConsignedQuantity) VALUES ('776-A1', 776, 'IT76', 10, 1, 10)");
            TestDatabase.Execute("INSERT INTO TRANS (CribBin, Item, Quantity, Cost, Type, Transdate) VALUES ('776-A1', 'IT76', 3, 1.5, 'ISSUE', '2024-05-02')");

            RecoveryBill bill = RecoveryBill.Create();
            bill.RecBillSiteID = "S776";
            bill.RecBillVendorNumber = "V77";
            bill.AdjustForRecentChanges();
            RecoveryBillDetail line = Assert.Single(bill.RecoveryBillDetailList);
            Assert.Equal(3, line.RecoveryQuantity);
            bill = bill.Save();
            bill.AdjustForRecentChanges();
            Assert.Single(bill.RecoveryBillDetailList);

            Assert.True(SellTransaction.ProcessRecoveryBill(bill).IsStatus(RecoveryBillStatus.Open));
            Assert.Equal(10, Scalar("SELECT ConsignedQuantity FROM STATION WHERE CribBin = '776-A1'"));
            bill.RecBillStatusNo = (int)RecoveryBillStatus.Approved;
            bill = bill.Save();
            Assert.True(SellTransaction.ProcessRecoveryBill(bill).IsStatus(RecoveryBillStatus.Paid));
            Assert.Equal(7, Scalar("SELECT ConsignedQuantity FROM STATION WHERE CribBin = '776-A1'"));
        }

        /// <summary>
        /// Pending rework goes back to a bin's stock: the pending amount drops, the bin quantity
        /// grows; more than is pending is refused.
        /// </summary>
        [Fact]
        public void PendingToBinMovesReworkBackToStock()
        {
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity, PendingRework) VALUES ('74-A1', 74, 'IT74', 1, 4)");
            PendingToBin move = PendingToBin.Create();
            move.CribBin = "74-A1";
            move.Quantity = 5;
            Assert.False(move.IsValid);
            move.Quantity = 3;
            Assert.True(move.IsValid);
            move.Save();
            Assert.Equal(1, Scalar("SELECT PendingRework FROM STATION WHERE CribBin = '74-A1'"));
            Assert.Equal(4, Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '74-A1'"));
        }
    }
}
