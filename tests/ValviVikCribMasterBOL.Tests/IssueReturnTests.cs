using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Validation;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class IssueReturnTests
    {
        private static void AddBin(string cribBin, int crib, string item, int quantity)
        {
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber) VALUES (@p0)", item);
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES (@p0, @p1, @p2, @p3)", cribBin, crib, item, quantity);
        }

        private static long BinQuantity(string cribBin)
        {
            return Convert.ToInt64(TestDatabase.Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = @p0", cribBin));
        }

        private static ATRTransaction Transaction(string cribBin, ATRTransType type, int quantity, string employee)
        {
            ATRTransaction trans = ATRTransaction.Create();
            trans.Crib = STATION.CribOf(cribBin);
            trans.CribBin = cribBin;
            trans.EmployeeID = employee;
            trans.Quantity = quantity;
            trans.TransDate = DateTime.Now;
            trans.TransType = type;
            return trans;
        }

        /// <summary>
        /// The kiosk uploads what it issued, returned and restocked: an issue lowers the bin,
        /// writes an ISSUE row and checks the items out; a return puts them back and lowers the
        /// checkout; a restock adds to the bin; all under one batch number.
        /// </summary>
        [Fact]
        public void KioskTransactionsMoveStockAndWriteTrans()
        {
            AddBin("81-A1", 81, "IT81", 10);

            ATRTransactionSet set = ATRTransactionSet.Create();
            set.DeviceID = "K1";
            ATRTransaction issue = Transaction("81-A1", ATRTransType.Issue, 3, "E81");
            Assert.True(issue.IsSavable);
            set.TransactionList.Add(issue);
            set = set.Save();

            issue = set.TransactionList[0];
            Assert.Equal(7, BinQuantity("81-A1"));
            Assert.NotNull(issue.TransNumber);
            Assert.Equal("ISSUE", TestDatabase.Scalar("SELECT TypeDescription FROM TRANS WHERE Transnumber = @p0 AND Quantity = 3 AND Employee = 'E81'", issue.TransNumber));
            Assert.Equal(3L, TestDatabase.Scalar("SELECT Quantity FROM CHECKOUT WHERE Employee = 'E81' AND CribBin = '81-A1'"));
            Assert.NotNull(set.TransactionBatchId);

            set = ATRTransactionSet.Create();
            set.TransactionList.Add(Transaction("81-A1", ATRTransType.Return, 2, "E81"));
            set.TransactionList.Add(Transaction("81-A1", ATRTransType.Adjustment, 5, "E81"));
            set = set.Save();
            Assert.Equal(14, BinQuantity("81-A1"));
            Assert.Equal(1L, TestDatabase.Scalar("SELECT Quantity FROM CHECKOUT WHERE Employee = 'E81' AND CribBin = '81-A1'"));
            Assert.Equal(2L, TestDatabase.Scalar("SELECT COUNT(*) FROM TRANS WHERE CribBin = '81-A1' AND BatchId = @p0", set.TransactionBatchId));

            Assert.False(Transaction("81-NONE", ATRTransType.Issue, 1, "E81").IsValid);
            Assert.False(Transaction("81-A1", ATRTransType.Issue, 0, "E81").IsValid);
            Assert.False(Transaction("81-A1", (ATRTransType)0, 1, "E81").IsValid);
        }

        /// <summary>
        /// A return at the kiosk: a good return puts the quantity back and ends the checkout;
        /// a scrapped serial stays out of stock and takes the scrapped status; no more than is
        /// out can go back.
        /// </summary>
        [Fact]
        public void ReturnsPutStockBackOrSetItAside()
        {
            AddBin("82-A1", 82, "IT82", 4);
            TestDatabase.Execute("INSERT INTO CHECKOUT (Employee, Item, Quantity, CribBin) VALUES ('E82', 'IT82', 2, '82-A1')");
            TestDatabase.Execute("INSERT INTO CHECKOUT (Employee, Item, Quantity, CribBin, SerialID) VALUES ('E82', 'IT82', 1, '82-A1', 'S82')");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, CribBin, Status) VALUES ('S82', 'IT82', '82-A1', 2)");
            IList<CHECKOUT> checkouts = CHECKOUT.GetList("Employee = {0}", "Id", "E82");

            ReturnManager manager = ReturnManager.Create();
            manager.SingleCheckOut = new ReturnBin(checkouts[0], 3, ReturnCodes.Good);
            Assert.False(manager.ReturnList[0].IsValid);
            manager.ReturnList[0].Quantity = 2;
            manager.EmployeeID = "E82";
            Assert.True(manager.IsValid && manager.ReturnList[0].IsValid);
            manager = manager.Save();
            Assert.Equal(6, BinQuantity("82-A1"));
            Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM CHECKOUT WHERE Id = @p0", checkouts[0].Id));
            Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM TRANS WHERE CribBin = '82-A1' AND TypeDescription = 'RETURN' AND Quantity = 2"));

            manager = ReturnManager.Create();
            manager.EmployeeID = "E82";
            manager.SingleCheckOut = new ReturnBin(checkouts[1], 1, ReturnCodes.Scrap);
            manager.Save();
            Assert.Equal(6, BinQuantity("82-A1"));
            Assert.Equal((long)GaugeStatuses.Scrapped, TestDatabase.Scalar("SELECT Status FROM ItemSerial WHERE SerialID = 'S82'"));
        }

        /// <summary>
        /// The kiosk asks the item limits before an issue: no limit row, none for the employee's
        /// crafts (not allowed), the issued plus pending plus asked over the limit (exceeded,
        /// returns counting back only when limits reset), or within it.
        /// </summary>
        [Fact]
        public void ItemLimitsFollowCraftAndIssuedQuantity()
        {
            TestDatabase.Execute("INSERT INTO ITEMLIMIT (CraftCode, ItemNumber, ItemLimit, ItemLimitInterval, ItemLimitIntervalType) VALUES ('WELD', 'IT83', 5, 1, 1)");
            TestDatabase.Execute("INSERT INTO EmployeeCraft (EmployeeID, CraftCode) VALUES ('E83', 'WELD')");
            DateTime recent = DateTime.Now.AddDays(-2);
            TestDatabase.Execute("INSERT INTO TRANS (Item, IssuedTo, Quantity, Transdate, TypeDescription) VALUES ('IT83', 'E83', 3, @p0, 'ISSUE'), ('IT83', 'E83', 2, @p0, 'RETURN'), ('IT83', 'E83', 9, @p1, 'ISSUE')", recent, DateTime.Now.AddDays(-30));
            string msg;

            Assert.Equal(IssueBin.ItemLimitStatus.NoLimit, IssueBin.CheckItemLimitsStatus("IT83X", "E83", 1, null, out msg, false));
            Assert.Equal(IssueBin.ItemLimitStatus.NotAllowed, IssueBin.CheckItemLimitsStatus("IT83", "E83B", 1, null, out msg, false));
            Assert.Equal(IssueBin.ItemLimitStatus.WithinLimit, IssueBin.CheckItemLimitsStatus("IT83", "E83", 2, null, out msg, false));
            Assert.Equal(IssueBin.ItemLimitStatus.LimitExceeded, IssueBin.CheckItemLimitsStatus("IT83", "E83", 2, 1, 0, null, out msg, false));
            Assert.Equal(IssueBin.ItemLimitStatus.WithinLimit, IssueBin.CheckItemLimitsStatus("IT83", "E83", 2, 1, 0, null, out msg, true));
            Assert.Equal(new List<string> { "IT83" }, IssueBin.CheckItemsLimitsStatus(new List<string> { "IT83", "IT83X" }, "E83B", false));
        }

        /// <summary>
        /// Before an issue: overdue checkouts warn or stop it as Options/OverdueItems says; a bin
        /// whose stock is held by other reservation lines refuses more than is left; the kiosk's
        /// bin list keeps the bins with stock whose item the employee's crafts allow.
        /// </summary>
        [Fact]
        public void IssueRulesCatchOverdueCheckoutsAndReservedStock()
        {
            TestDatabase.Execute("INSERT INTO CHECKOUT (Employee, Item, Quantity, CribBin, DATEDUE) VALUES ('E84', 'IT84', 1, '84-A1', @p0)", DateTime.Now.AddDays(-1));
            try
            {
                GlobalSettingsCache.Write("Options", "OverdueItems", 2);
                IssueManager manager = IssueManager.Create();
                manager.EmployeeID = "E84";
                BrokenRule rule = manager.BrokenRulesCollection.Single(r => r.RuleName.Contains("OverdueCheckoutItems"));
                Assert.Equal(RuleSeverity.Error, rule.Severity);

                GlobalSettingsCache.Write("Options", "OverdueItems", 0);
                manager = IssueManager.Create();
                manager.EmployeeID = "E84";
                Assert.Empty(manager.BrokenRulesCollection);
            }
            finally
            {
                GlobalSettingsCache.Write("Options", "OverdueItems", 0);
            }

            AddBin("84-A1", 84, "IT84", 5);
            TestDatabase.Execute("INSERT INTO ReservationDetail (ReservationDetailNo, ReservationCribBin, ReservationQuantity, ReservationActualQuantity, ReservationDetailStatus) VALUES (8401, '84-A1', 3, 0, 0)");
            IssueBin bin = IssueBin.Create();
            bin.Initialize(STATION.Get("84-A1"), 3, IssueBinFlags.None);
            Assert.Contains(bin.BrokenRulesCollection, r => r.RuleName.Contains("CheckReservedQuantity"));
            bin.ReservationDetailNo = 8401;
            Assert.True(bin.IsValid);

            AddBin("84-A2", 84, "IT84B", 0);
            AddBin("84-A3", 84, "IT84C", 2);
            TestDatabase.Execute("INSERT INTO ITEMLIMIT (CraftCode, ItemNumber, ItemLimit) VALUES ('PAINT', 'IT84C', 1)");
            var fetched = Csla.DataPortal.Fetch<IssueManager>(new IssueManager.Criteria { EmployeeID = "E84", CribList = new List<int> { 84 } });
            Csla.WORMapper.SQLFilterBuilder where = fetched.GetBinItemFilter(IssueManager.FilterOptions.PulledQuantities);
            // Of the crib's bins only 84-A1 has stock and an item without a limit for another craft.
            Assert.Equal(1, Csla.WORMapper.WORMapperBusinessBase<STATION>.Count(where.GetFilterString().Replace("INVENTRY.ItemNumber", "STATION.Item"), where.Parameters));
        }
    }
}
