using System;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class RFIDAndBinChangeTests
    {
        private static long Scalar(string sql, params object[] values)
        {
            return Convert.ToInt64(TestDatabase.Scalar(sql, values));
        }

        private static RFIDTransaction TagTransaction(int rfidNo, RFIDTransType type, string employee)
        {
            RFIDTransaction trans = RFIDTransaction.Create();
            trans.Crib = 85;
            trans.EmployeeID = employee;
            trans.RFIDNo = rfidNo;
            trans.TransDate = DateTime.Now;
            trans.TransType = type;
            return trans;
        }

        /// <summary>
        /// The kiosk uploads its tag transactions: an issued tag checks its bin's item out and
        /// (bins counted by the machine) lowers the bin, a returned tag puts it back; the tag
        /// takes the status and employee. A tag on no bin is refused and cannot be batch-logged;
        /// a transaction that fails on other rules is kept in BatchLog.
        /// </summary>
        [Fact]
        public void TagTransactionsMoveStockAndTagStatus()
        {
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber) VALUES ('IT85')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('85-A1', 85, 'IT85', 4)");
            TestDatabase.Execute("INSERT INTO RFID (RFIDNo, RFID, ItemNumber, CribBin, Status) VALUES (8501, 'EPC8501', 'IT85', '85-A1', 1), (8502, 'EPC8502', NULL, NULL, 0)");

            RFIDTransactionSet set = RFIDTransactionSet.Create();
            set.BinQuantityOption = BinQuantityOption.Always;
            RFIDTransaction issue = TagTransaction(8501, RFIDTransType.Issue, "E85");
            Assert.True(issue.IsSavable);
            set.TransactionList.Add(issue);
            set = set.Save();
            Assert.NotNull(set.TransactionList[0].TransNumber);
            Assert.Equal(3, Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '85-A1'"));
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM CHECKOUT WHERE CheckOutRFIDNo = 8501 AND Employee = 'E85'"));
            Assert.Equal(2, Scalar("SELECT Status FROM RFID WHERE RFIDNo = 8501"));

            set = RFIDTransactionSet.Create();
            set.BinQuantityOption = BinQuantityOption.Always;
            set.TransactionList.Add(TagTransaction(8501, RFIDTransType.Return, "E85"));
            set.Save(out set);
            Assert.Equal(4, Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '85-A1'"));
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM CHECKOUT WHERE CheckOutRFIDNo = 8501"));
            Assert.Equal(1, Scalar("SELECT Status FROM RFID WHERE RFIDNo = 8501"));

            RFIDTransaction unassigned = TagTransaction(8502, RFIDTransType.Issue, "E85");
            Assert.False(unassigned.IsSavable);
            Assert.Throws<InvalidOperationException>(() => unassigned.WriteToBatchLog());

            RFIDTransaction noEmployee = TagTransaction(8501, RFIDTransType.Issue, null);
            Assert.False(noEmployee.IsSavable);
            Assert.NotNull(noEmployee.WriteToBatchLog().BatchLogNo);
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM BatchLog WHERE BatchItemQualifier = '85-A1'"));
        }

        /// <summary>
        /// A count or adjustment at the kiosk: the bin takes the new quantity when it is saved and
        /// a TRANS row records the difference; a serial ID reported lost takes that status.
        /// </summary>
        [Fact]
        public void BinChangesAndSerialStatusesAreWritten()
        {
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber) VALUES ('IT86')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('86-A1', 86, 'IT86', 4)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, CribBin, Status) VALUES ('S86', 'IT86', '86-A1', 2)");

            STATION station = STATION.Get("86-A1");
            BinQuantityChanger changer = BinQuantityChanger.Create(station);
            station.BinQuantityChanger = changer;
            changer.EmployeeId = "E86";
            changer.NewBinQuantity = -1;
            Assert.True(changer.BrokenRulesCollection.ErrorCount > 0);
            changer.NewBinQuantity = 9;
            Assert.Equal(0, changer.BrokenRulesCollection.ErrorCount);
            station.Save();
            Assert.Equal(9, Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '86-A1'"));
            Assert.Equal(5, Scalar("SELECT Quantity FROM TRANS WHERE CribBin = '86-A1' AND TypeDescription = 'ADJUST' AND Employee = 'E86'"));

            ItemSerialRules.Initialize(); // as the client does at start: the status is recorded through the serial
            StatusSetter setter = StatusSetter.Create("S86", GaugeStatuses.Lost);
            setter.StatusReasonCode = "LOST";
            setter.Save();
            Assert.Equal((long)GaugeStatuses.Lost, Scalar("SELECT Status FROM ItemSerial WHERE SerialID = 'S86'"));
            Assert.True(StatusSetter.Create("S86-NONE", GaugeStatuses.Lost).BrokenRulesCollection.ErrorCount > 0);
        }

        /// <summary>
        /// Tags captured or printed for a bin are written as the bin's tags; none captured is an
        /// error, a tag on another bin a warning before it is moved.
        /// </summary>
        [Fact]
        public void CapturedTagsAreAssignedToTheBin()
        {
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber) VALUES ('IT87')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('87-A1', 87, 'IT87', 0), ('87-A2', 87, 'IT87', 0)");
            TestDatabase.Execute("INSERT INTO RFID (RFID, ItemNumber, CribBin, Status) VALUES ('EPC8702', 'IT87', '87-A2', 1)");

            var capture = TransactionableObject<RFIDTagCaptureObject>.Create();
            capture.SetCaptureType(STATION.Get("87-A1"));
            Assert.Equal(RFIDTagCaptureType.CribBin, capture.CaptureType);
            Assert.True(capture.BrokenRulesCollection.ErrorCount > 0);
            capture.AddTag("EPC8701");
            capture.AddTag("EPC8702");
            Assert.Equal(0, capture.BrokenRulesCollection.ErrorCount);
            Assert.Equal(1, capture.BrokenRulesCollection.WarningCount);
            capture = capture.Save();
            Assert.Equal(2, capture.TagCount);
            Assert.All(capture.Tags, t => Assert.Equal("87-A1", t.RFIDObject.CribBin));
            Assert.Equal(2, Scalar("SELECT COUNT(*) FROM RFID WHERE CribBin = '87-A1' AND Status = 1"));
        }
    }
}
