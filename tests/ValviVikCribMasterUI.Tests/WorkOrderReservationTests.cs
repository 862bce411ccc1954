using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.PropertyPage.ReservationControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>Work orders and PM behind the PM licence; reservations and their substitute items.</summary>
    public class WorkOrderReservationTests
    {
        /// <summary>
        /// PM screens are refused without a PM licence (the licence stand-in refuses): the work
        /// order schedule list is disabled for a logged-in user, while the craft codes list beside
        /// it, which needs no PM, is enabled.
        /// </summary>
        [Fact]
        public void PMScreensAreRefusedWithoutAPMLicence()
        {
            TestDatabase.EnsureCreated();
            Assert.True(WxSystem.LoadDataSource());
            WxPrincipal.Login(WxIdentity.GetATRIdentity("J60EMP", "Pat"));
            bool enabled = Dispatcher.Enabled;
            Dispatcher.Enabled = true;
            try
            {
                Assert.True(Dispatcher.IsEnabled("CraftCodeList", null));
                Assert.False(Dispatcher.IsEnabled("WorkOrderScheduleList", null));
                Assert.False(Dispatcher.IsEnabled("WorkOrderList", null));
            }
            finally
            {
                Dispatcher.Enabled = enabled;
            }
        }

        /// <summary>
        /// On the reservation page, Substitute opens the substitute items form; 3 of a related
        /// item chosen there become a line of their own and the line replaced keeps the rest.
        /// </summary>
        [Fact]
        public void SubstituteItemsReplacePartOfAReservationLine()
        {
            TestDatabase.EnsureCreated();
            Assert.True(WxSystem.LoadDataSource());
            WxPrincipal.Login(WxIdentity.GetATRIdentity("J60EMP", "Pat"));
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('J60-OLD', 'Old drill'), ('J60-NEW', 'New drill')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('601-A1', 601, 'A1', 'J60-OLD', 0), ('601-B1', 601, 'B1', 'J60-NEW', 8)");
            TestDatabase.Execute("INSERT INTO ItemRelationship (ItemRelationshipId, ItemNumber, RelatedItemNumber, Precedence) VALUES (601, 'J60-OLD', 'J60-NEW', 1)");
            TestDatabase.Execute("INSERT INTO Reservation (CreatedByEmployee, ReservedForEmployee, DateCreated, DateRequired, ReservationType, ReservationStatus) VALUES ('J60EMP', 'J60EMP', @p0, @p0, 1, 1)", DateTime.Now);
            int reservationNo = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(ReservationNo) FROM Reservation"));
            TestDatabase.Execute("INSERT INTO ReservationDetail (ReservationNo, ReservationCribBin, ReservationCrib, ReservationItemNumber, ReservationQuantity, ReservationActualQuantity, ReservationDetailStatus) VALUES (@p0, '601-A1', 601, 'J60-OLD', 5, 0, 0)", reservationNo);

            Reservation reservation = WORMapperBusinessBase<Reservation>.Get(reservationNo);
            var errors = new List<Exception>();
            ThreadExceptionEventHandler onError = (sender, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            try
            {
                using (var page = new ReservationPropertiesControl())
                {
                    page.SetControlData(reservation);
                    Assert.NotEqual(IntPtr.Zero, page.Handle);
                    InventoryMaintenanceTests.AnswerDialogs(
                        () => page.GetType().GetMethod("barItemSubstitute_ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, null }),
                        form =>
                        {
                            if (!(form is SubstituteItemsForm))
                                return false;
                            DataGridView grid = InventoryMaintenanceTests.Find<DataGridView>(form);
                            if (grid.Rows.Count == 0)
                                return false;
                            grid.Rows[0].Cells["Quantity"].Value = 3;
                            InventoryMaintenanceTests.Find<Button>(form, b => b.Text == "OK").PerformClick();
                            return true;
                        });
                }
            }
            finally
            {
                Application.ThreadException -= onError;
            }
            Assert.Empty(errors);
            reservation.Save();

            Assert.Equal(2L, TestDatabase.Scalar("SELECT ReservationQuantity FROM ReservationDetail WHERE ReservationNo = @p0 AND ReservationItemNumber = 'J60-OLD'", reservationNo));
            Assert.Equal(3L, TestDatabase.Scalar("SELECT ReservationQuantity FROM ReservationDetail WHERE ReservationNo = @p0 AND ReservationItemNumber = 'J60-NEW' AND ReservationCribBin = '601-B1' AND OriginalItemNumber = 'J60-OLD'", reservationNo));
        }
    }
}
