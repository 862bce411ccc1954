using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Controls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A transfer scheduled on the transfer screen, then completed on the complete-transfers screen.</summary>
    public class TransferTests
    {
        private static void Click(Control control, string handler)
        {
            control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { null, null });
        }

        private static object Field(Control control, string name)
        {
            return control.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
        }

        [Fact]
        public void ScheduledTransferIsCompletedAndTheStockMoves()
        {
            TestDatabase.EnsureCreated();
            Assert.True(WxSystem.LoadDataSource());
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name) VALUES (591, 'J059 A'), (592, 'J059 B')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('J059-ITEM', 'Drill')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('591-A1', 591, 'A1', 'J059-ITEM', 10), ('592-B1', 592, 'B1', 'J059-ITEM', 0)");
            int crib = ContextHelper.CurrentCrib;
            ContextHelper.CurrentCrib = 591;
            var errors = new List<Exception>();
            ThreadExceptionEventHandler onError = (sender, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            try
            {
                using (var schedule = new TransferItemsControl())
                {
                    Assert.NotEqual(IntPtr.Zero, schedule.Handle);
                    var builder = (TransferBuilder)Field(schedule, "_builder");
                    builder.CribBinFrom = "591-A1";
                    builder.CribBinTo = "592-B1";
                    builder.Quantity = 4;
                    Click(schedule, "buttonAdd_Click");
                }
                Assert.Empty(errors);
                Assert.Equal(4L, TestDatabase.Scalar("SELECT Quantity FROM Transfers WHERE ItemNumber = 'J059-ITEM' AND CribBinTo = '592-B1'"));

                using (var complete = new CompleteTransfersControl())
                {
                    Assert.NotEqual(IntPtr.Zero, complete.Handle);
                    Click(complete, "barItemChooseAll_ItemClick");
                    Click(complete, "barItemComplete_ItemClick");
                    var list = (TransferRequestList)Field(complete, "_list");
                    Assert.Empty(errors);
                    Assert.DoesNotContain(list, r => r.ItemNumber == "J059-ITEM");
                    Assert.Equal("1 of 1 transfers processed successfully", ((DevExpress.XtraBars.BarItem)Field(complete, "barStaticItem1")).Caption);
                }
                Assert.Equal(6L, TestDatabase.Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '591-A1'"));
                Assert.Equal(4L, TestDatabase.Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '592-B1'"));
                Assert.Equal((long)TransferStatus.TransferStatusValues.Complete,
                    TestDatabase.Scalar("SELECT TransferStatus FROM Transfers WHERE ItemNumber = 'J059-ITEM'"));
            }
            finally
            {
                ContextHelper.CurrentCrib = crib;
                Application.ThreadException -= onError;
            }
        }
    }
}
