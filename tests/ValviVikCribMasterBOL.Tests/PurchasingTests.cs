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
            TestDatabase.Execute("INSERT INTO Crib (Crib, SiteID) VALUES (71, 'S71')");
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, Quantity, Cost, Crib, PendingOrderType) VALUES ('V71', 'IT71A', 5, 2.5, 71, 1), ('V71', 'IT71B', 8, 1, 71, 1), ('NOV71', 'IT71C', 3, 1, 71, 1)");

            Purchaser purchaser = Purchaser.Create(PurchaseActionType.Purchase);
            purchaser.SelectionFlags = PendingOrder.SelectionFlags.Global;
            purchaser.IncludeAutoPurchase = true;
            EachOrderData full = purchaser.EachOrderList.Single(x => x.ItemNumber == "IT71A");
            EachOrderData part = purchaser.EachOrderList.Single(x => x.ItemNumber == "IT71B");
            EachOrderData unknown = purchaser.EachOrderList.Single(x => x.ItemNumber == "IT71C");
            full.OrderQuantity = full.OriginalQuantity;
            part.OrderQuantity = 3;
            unknown.OrderQuantity = 3;
            purchaser.PrePurchaseCheck();
            purchaser = purchaser.Save();

            int po = Assert.Single(purchaser.NewPONumberList);
            Assert.Equal(po, purchaser.FirstPoNumber);
            Assert.Equal("V71", TestDatabase.Scalar("SELECT VendorNumber FROM PO WHERE PONumber = @p0", po));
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
