using System;
using System.Linq;
using System.Reflection;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Mobile;
using Xunit;

namespace ValviVikCribMasterMobile.Tests
{
    /// <summary>
    /// The business steps the handheld screens finish with (behind the radio licence): an issue
    /// from a bin (IssueItNow), a one-step relocation (TransferManager.CompleteOneTransfer with a
    /// new request) and PO receiving (into inspection, then into the bin).
    /// </summary>
    public class WorkflowTests
    {
        private static void Bin(string cribBin, string item, int quantity)
        {
            TestDatabase.Execute("INSERT OR IGNORE INTO INVENTRY (ItemNumber, Description1) VALUES (@p0, @p0)", item);
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES (@p0, 1, @p1, @p2)", cribBin, item, quantity);
        }

        private static int Quantity(string cribBin)
        {
            return Convert.ToInt32(TestDatabase.Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = @p0", cribBin));
        }

        private sealed class NoRadio : IMobileClient
        {
            public event EventHandler OnClosing { add { } remove { } }
            public void SendMessage(string message) { }
            public string ClientID { get { return "WF"; } }
        }

        /// <summary>
        /// The issue leaves the bin, becomes a checkout of the employee and an ISSUE row in a new
        /// batch, which the next issue of the session joins.
        /// </summary>
        [Fact]
        public void IssueTakesStockIntoACheckoutInOneBatch()
        {
            TestDatabase.EnsureCreated();
            Bin("1-WF-A", "WF-ITEM-A", 10);

            IssueManager manager = IssueManager.Create();
            manager.EmployeeID = "E200";
            IssueBin bin = manager.BinList.AddNew();
            bin.Initialize(STATION.Get("1-WF-A"), 3, IssueBinFlags.None, Actions.None);
            manager = manager.IssueSingleBin(bin);

            Assert.True(manager.SingleBin.IsCommitted);
            Assert.NotEqual(0, manager.SingleBin.TransNumber);
            Assert.Equal(7, Quantity("1-WF-A"));
            Assert.Equal(3L, TestDatabase.Scalar("SELECT Quantity FROM CHECKOUT WHERE Employee = 'E200' AND CribBin = '1-WF-A'"));
            int batch = manager.BatchId.Value;
            Assert.Equal(batch, Convert.ToInt32(TestDatabase.Scalar("SELECT BatchId FROM TRANS WHERE Transnumber = @p0", manager.SingleBin.TransNumber)));

            IssueBin second = manager.BinList.AddNew();
            second.Initialize(STATION.Get("1-WF-A"), 2, IssueBinFlags.None, Actions.None);
            manager = manager.IssueSingleBin(second);
            Assert.Equal(batch, manager.BatchId.Value);
            Assert.Equal(5, Quantity("1-WF-A"));
        }

        /// <summary>
        /// A relocation with no transfer row moves the stock and writes the completed transfer;
        /// one to a bin that does not exist is refused and moves nothing.
        /// </summary>
        [Fact]
        public void RelocationMovesStockAndRefusesAnUnknownBin()
        {
            TestDatabase.EnsureCreated();
            Bin("1-WF-B", "WF-ITEM-B", 8);
            Bin("1-WF-C", "WF-ITEM-B", 0);

            TransferRequest request = TransferRequest.Create();
            request.ItemNumber = "WF-ITEM-B";
            request.CribBinFrom = "1-WF-B";
            request.CribBinTo = "1-WF-C";
            request.Quantity = 5;
            request.TsfQuantity = 5;
            request.TransferType = Transfers.TransferTypes.Standard;
            TransferRequest done = TransferManager.CompleteOneTransfer(request).TransferList[0];

            Assert.True(done.IsFlagSet(TransferFlags.Succeeded));
            Assert.Equal(3, Quantity("1-WF-B"));
            Assert.Equal(5, Quantity("1-WF-C"));
            Assert.Equal((long)TransferStatus.TransferStatusValues.Complete,
                TestDatabase.Scalar("SELECT TransferStatus FROM Transfers WHERE CribBinFrom = '1-WF-B' AND CribBinTo = '1-WF-C'"));

            TransferRequest bad = TransferRequest.Create();
            bad.ItemNumber = "WF-ITEM-B";
            bad.CribBinFrom = "1-WF-B";
            bad.CribBinTo = "1-NOWHERE";
            bad.Quantity = 1;
            bad.TsfQuantity = 1;
            Assert.False(TransferManager.CompleteOneTransfer(bad).TransferList[0].IsFlagSet(TransferFlags.Succeeded));
            Assert.Equal(3, Quantity("1-WF-B"));
        }

        /// <summary>
        /// Receiving into inspection moves no stock; receiving the line then puts it into its bin
        /// and closes the line.
        /// </summary>
        [Fact]
        public void ReceivingToInspectionHoldsStockUntilTheLineIsReceived()
        {
            TestDatabase.EnsureCreated();
            Bin("1-WF-D", "WF-ITEM-D", 0);
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, CribBin) VALUES (900, 'WF-ITEM-D', 4, '1-WF-D')");
            PODETAIL line = PODETAIL.GetFirst("PONumber = {0}", string.Empty, 900);

            ReceiveSelector toInspection = ReceiveSelector.Create();
            toInspection.ReceiveMode = ReceiveSelector.Mode.ToInspectionNoBin;
            toInspection.Add(ReceiveOneItem.Create(line));
            toInspection.Save();
            Assert.Equal(0, Quantity("1-WF-D"));
            Assert.NotNull(PODETAIL.Get(line.ID).ToInspectionDate);

            ReceiveSelector pass = ReceiveSelector.Create();
            pass.ReceiveMode = ReceiveSelector.Mode.InspectPass;
            pass.Add(ReceiveOneItem.Create(PODETAIL.Get(line.ID)));
            pass.Save();
            Assert.Equal(4, Quantity("1-WF-D"));
            PODETAIL received = PODETAIL.Get(line.ID);
            Assert.NotNull(received.Received);
            Assert.Null(received.ToInspectionDate);
        }

        /// <summary>A handheld as the server makes it at log-in, with no radio behind it.</summary>
        private static RFMgr Handheld()
        {
            MobileMgr.InitializeIniFile();
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = ValviVik.CribMaster.BOL.WxUser.SecurityManager.Global;
            var rf = new RFMgr(new NoRadio());
            rf.InitActions();
            return rf;
        }

        /// <summary>The handheld's reply <paramref name="rx"/> to the screen that <paramref name="screen"/> handles.</summary>
        private static void Reply(RFMgr rf, string screen, string rx)
        {
            typeof(RFMgr).GetField("RX", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rf, rx);
            typeof(RFMgr).GetMethod(screen, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { rf, false });
        }

        /// <summary>
        /// A bin adjustment answered "include in usage" (F1 while the Purchasing setting is off)
        /// adds the lost stock to the bin's usage this month.
        /// </summary>
        [Fact]
        public void AdjustmentIncludedInUsageAddsTheLossToTheUsage()
        {
            TestDatabase.EnsureCreated();
            Bin("1-WF-U", "WF-ITEM-U", 10);
            TestDatabase.Execute("UPDATE STATION SET UsageThisMonth = 5 WHERE CribBin = '1-WF-U'");
            RFMgr rf = Handheld();
            typeof(RFMgr).GetField("fAskAdjustUsage", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rf, true);
            rf.Hot.LoginID = "E201";
            rf.Hot.CribBin = "1-WF-U";
            rf.Hot.ItemQuantity = 8;
            Reply(rf, "AdjustUsage", "*1");
            Assert.Equal(8, Quantity("1-WF-U"));
            Assert.Equal(7L, TestDatabase.Scalar("SELECT UsageThisMonth FROM STATION WHERE CribBin = '1-WF-U'"));
        }

        /// <summary>A seed serial conflicts when any serial of the run it starts already exists.</summary>
        [Fact]
        public void SeedSerialConflictsWithAnExistingSerialLaterInTheRun()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID) VALUES ('WFS0003')");
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();   // as the server does at start
            RFMgr rf = Handheld();
            MethodInfo check = typeof(RFMgr).GetMethod("SerialSeedConflicts", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.False((bool)check.Invoke(rf, new object[] { "WFS0001", 3 }));
            Assert.True((bool)check.Invoke(rf, new object[] { "WFS0004", 3 }));
        }

        /// <summary>
        /// On a work-order issue that takes assigned employees only, an active employee not on the
        /// order's labor is refused and one on it is accepted.
        /// </summary>
        [Fact]
        public void WorkOrderIssueAcceptsOnlyTheOrdersAssignedEmployees()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, EmployeeInactive) VALUES ('E-WO-IN', 0), ('E-WO-OUT', 0)");
            TestDatabase.Execute("INSERT INTO WOLabor (WONo, WOLaborEmployeeID) VALUES (951, 'E-WO-IN')");
            MethodInfo setEmployee = typeof(RFMgr).GetMethod("IssueSetHotEmployeeID", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (string id in new[] { "E-WO-OUT", "E-WO-IN" })
            {
                RFMgr rf = Handheld();
                rf.Hot.UserContext = (ValviVik.CribMaster.Data.Util.UserTableInfo.context)2;
                rf.Hot.WONo = "951";
                try { setEmployee.Invoke(rf, new object[] { id }); } catch (TargetInvocationException) { }
                Assert.Equal(id == "E-WO-IN" ? id : null, rf.Hot.TentativeEmployeeID);
            }
        }

        /// <summary>A crib number entered at the handheld's crib prompt becomes its master crib.</summary>
        [Fact]
        public void CribEnteredAtTheCribPromptBecomesTheMasterCrib()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR IGNORE INTO Crib (Crib, Name) VALUES (7, 'Crib 7')");
            RFMgr rf = Handheld();
            Reply(rf, "GetMasterCrib", "7");
            Assert.Equal(7, rf.Hot.MasterCrib);
        }

        /// <summary>On the reassign-home-crib screen of a relocation F1 is yes and F2 is no.</summary>
        [Fact]
        public void HomeCribIsReassignedOnF1AndKeptOnF2()
        {
            TestDatabase.EnsureCreated();
            RFMgr yes = Handheld();
            Reply(yes, "LocateAskHomeCrib", "*1");
            Assert.True(yes.Hot.SerialReturnAndAssignOK);
            Assert.False(yes.Hot.SerialReturnAndAssignNoThanks);

            RFMgr no = Handheld();
            Reply(no, "LocateAskHomeCrib", "*2");
            Assert.False(no.Hot.SerialReturnAndAssignOK);
            Assert.True(no.Hot.SerialReturnAndAssignNoThanks);
        }
    }
}
