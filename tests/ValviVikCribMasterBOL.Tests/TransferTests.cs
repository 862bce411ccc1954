/*
 * Seeds an item, three bins in cribs 88 and 89, two serials in bin 88-A1 and one open transfer
 * request for serial S88. Stock is then moved two ways: by carrying out that request through
 * TransferManager, and directly through TransferBuilder.TransferNow for S88B. Each result is read
 * back from the tables with raw SQL.
 */
using System;
using ValviVik.CribMaster.BOL.Managers;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class TransferTests
    {
        /// <summary>
        /// Convert.ToInt64 turns whatever numeric type the query returns into a long for the
        /// assertions.
        /// </summary>
        private static long Scalar(string sql)
        {
            return Convert.ToInt64(TestDatabase.Scalar(sql));
        }

        /// <summary>
        /// A kiosk moving a serial ID to another bin carries out its open transfer request, or
        /// with none transfers it at once: the bins, the serial's bin and TRANS follow; a done
        /// request is no longer open.
        /// </summary>
        [Fact]
        public void TransfersMoveStockBetweenBins()
        {
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber) VALUES ('IT88')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('88-A1', 88, 'IT88', 2), ('88-A2', 88, 'IT88', 0), ('89-A1', 89, 'IT88', 0)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, CribBin, Status) VALUES ('S88', 'IT88', '88-A1', 1), ('S88B', 'IT88', '88-A1', 1)");
            TestDatabase.Execute("INSERT INTO Transfers (ItemNumber, Quantity, CribBinFrom, CribBinTo, SerialId, TransferStatus, CribTo) VALUES ('IT88', 1, '88-A1', '89-A1', 'S88', 0, 89)");

            TransferRequestList requests = TransferRequestList.GetList("SERIALID = {0}", "", "S88");
            Assert.Single(requests);
            // Transferring the full requested quantity of 1 completes the request, so the later
            // query no longer finds it open.
            requests[0].TsfQuantity = requests[0].Quantity;
            TransferManager manager = TransferManager.Create();
            manager.AddTransfer(requests[0]);
            manager.Save();
            Assert.Equal(1, Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '89-A1'"));
            Assert.Equal("89-A1", TestDatabase.Scalar("SELECT CribBin FROM ItemSerial WHERE SerialID = 'S88'"));
            Assert.Empty(TransferRequestList.GetList("SERIALID = {0}", "", "S88"));

            TransferBuilder builder = TransferBuilder.Create();
            builder.SerialId = "S88B";
            builder.CribBinFrom = "88-A1";
            builder.CribBinTo = "88-A2";
            builder.TransferNow();
            // 88-A1 started with 2; the request took one and this direct move the other, leaving
            // 0.
            Assert.Equal(0, Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '88-A1'"));
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM TRANS WHERE CribBin = '88-A2' AND OtherCribBin = '88-A1' AND TypeDescription = 'TRANSFER'"));
        }
    }
}
