using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using ValviVik.ATR.Controls.Interfaces;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using Xunit;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// Receiving and completing transfers fill the bins in bin order; the machine
    /// helpers order their bins, purchase order lines and transfer requests with Sorter.
    /// </summary>
    public class ReceiveOrderTests
    {
        public ReceiveOrderTests()
        {
            TestDatabase.EnsureCreated();
        }

        [Fact]
        public void ReceiveLinesAndBinsGoInBinOrderAndTransfersByTheirDestination()
        {
            var sorter = new Sorter();

            // bins: a bin with no CribBin comes before every named one
            var bins = new List<STATION> { Bin("1-B2"), Bin("1-A1"), Bin(null), Bin("1-A9") };
            Assert.Equal(new[] { null, "1-A1", "1-A9", "1-B2" }, bins.OrderBy(b => b, sorter).Select(b => b.CribBin));

            // purchase order lines: by the bin they are received into
            var lines = new List<ReceiveOneItem> { Line("2-C1"), Line("2-A1"), Line("2-B1") };
            Assert.Equal(new[] { "2-A1", "2-B1", "2-C1" }, lines.OrderBy(l => l, sorter).Select(l => l.CribBin));

            // transfer requests: by the bin they go to, not the bin they leave
            var transfers = new List<TransferRequest> { Transfer("9-A1", "3-B1"), Transfer("9-Z9", "3-A1") };
            Assert.Equal(new[] { "3-A1", "3-B1" }, transfers.OrderBy(t => t, sorter).Select(t => t.CribBinTo));
        }

        /// <summary>The purchase order lines a machine's receive helper places.</summary>
        private class Lines : ReceiveHelper
        {
            public Lines(params ReceiveOneItem[] lines) : base(new Sorter())
            {
                _poList = new ReceiveOneItemList();
                foreach (var line in lines)
                    _poList.Add(line);
            }
        }

        [Fact]
        public void ALineReceivedIntoAnAlternateBinIsPlacedAndReportedThere()
        {
            var detail = WORMapperBusinessBase<ValviVik.CribMaster.Data.PODETAIL>.Create();
            detail.CribBin = "01-R-01";
            detail.Item = "I85-SCREW";
            detail.Quantity = 30;
            var primary = ReceiveOneItem.Create(detail);
            primary.RecdQuantity = 10;
            var split = ReceiveOneItem.Create(detail);
            split.AlternateCribBinForReceive = "01-R-02";
            split.RecdQuantity = 20;
            var reported = new List<string>();
            var helper = new Lines(primary, split);
            helper.Received += (cribBin, success) => reported.Add(cribBin);

            using (new KioskShell()) // the user answers the kiosk's prompt for each bin with OK
                helper.DoReceives();

            Assert.Equal(new[] { "01-R-01", "01-R-02" }, reported);
        }

        private static STATION Bin(string cribBin)
        {
            STATION bin = WORMapperBusinessBase<STATION>.Create();
            bin.CribBin = cribBin;
            return bin;
        }

        private static ReceiveOneItem Line(string cribBin)
        {
            var detail = WORMapperBusinessBase<ValviVik.CribMaster.Data.PODETAIL>.Create();
            detail.CribBin = cribBin;
            detail.Quantity = 1;
            return ReceiveOneItem.Create(detail);
        }

        private static TransferRequest Transfer(string from, string to)
        {
            var row = WORMapperBusinessBase<ValviVik.CribMaster.Data.Transfers>.Create();
            row.CribBinFrom = from;
            row.CribBinTo = to;
            return TransferRequest.Create(row, TransferFlags.None);
        }
    }
}
