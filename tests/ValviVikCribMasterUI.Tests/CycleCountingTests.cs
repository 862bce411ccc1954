using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraBars;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    public class CycleCountingTests
    {
        private static long Scalar(string sql, params object[] values)
        {
            return Convert.ToInt64(TestDatabase.Scalar(sql, values));
        }

        private static T Field<T>(CycleCountingControl control, string name)
        {
            return (T)typeof(CycleCountingControl).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
        }

        /// <summary>
        /// The Cycle Counting screen: Auto Schedule All Cribs writes the count list of a crib set
        /// to schedule itself and the grid lists it; the user enters a count that differs and
        /// chooses Adjust, which the licence check refuses, so the bin keeps its quantity (and the
        /// count typed stays); past the check, the count is posted and its row closed.
        /// </summary>
        [Fact]
        public void CycleCountingSchedulesCountsAndPostsBehindTheLicence()
        {
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name) VALUES (58, 'Crib 58')");
            TestDatabase.Execute("INSERT INTO CycleCountSettings (Crib, AutoScheduleOption) VALUES (58, 1)");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber) VALUES ('J58IT')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('58-A1', 58, 'J58IT', 4), ('58-A2', 58, 'J58IT', 3)");
            WxPrincipal.Login(WxIdentity.GetATRIdentity("J58EMP", "Jo"));
            ContextHelper.CurrentCrib = 58; // the screen opens on the current crib, which an earlier test may have left elsewhere
            if (!ContextHelper.CustomFieldManager.IsInitialized)
                ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base); // as the client does on opening the database

            using (var form = new Form())
            {
                var control = new CycleCountingControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();

                Field<BarItem>(control, "autoScheduleAllCribsButton").PerformClick();
                Application.DoEvents();
                Assert.Equal(2, Scalar("SELECT COUNT(*) FROM ItemInventory WHERE Crib = 58 AND BinQuantity IS NOT NULL AND DateReconciled IS NULL"));

                WxGrid grid = Field<WxGrid>(control, "itemInventoryGrid");
                var counts = ((BindingSource)grid.DataSource).DataSource as WORMapperEditableRootList<ItemInventory>;
                Assert.NotNull(counts);
                ItemInventory a1 = counts.Single(c => c.CribBin == "58-A1");
                a1.BinCount = 6;
                grid.MainGridView.ClearSelection();
                grid.MainGridView.SelectRow(grid.MainGridView.FindRowHandleByRowObject(a1));

                bool licenceAsked = false;
                InventoryMaintenanceTests.AnswerDialogs(() => control.Adjust(control, EventArgs.Empty), f =>
                {
                    if (f.GetType().Name == "MessageBoxForm") // the count saved is outside the expected range: go on
                    {
                        f.DialogResult = DialogResult.OK;
                        return true;
                    }
                    if (!(f is LicenseNotificationForm))
                        return false;
                    licenceAsked = true;
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                });
                Assert.True(licenceAsked);
                Assert.Equal(4, Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '58-A1'"));
                Assert.Equal(6, Scalar("SELECT BinCount FROM ItemInventory WHERE CribBin = '58-A1'"));

                // After a passed check the command posts the count, which closes its row.
                InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.CommandTable["BinQuantityChangeCommand"].Invoke(control, new[] { new BinQuantityChangerArgs("58-A1", 6, true) }), f =>
                {
                    if (!(f is ChangeBinQuantity))
                        return false;
                    InventoryMaintenanceTests.Find<Button>(f, b => b.Text == "Yes").PerformClick();
                    return true;
                });
                Assert.Equal(6, Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '58-A1'"));
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM ItemInventory WHERE CribBin = '58-A1' AND BinCount = 6 AND DateReconciled IS NOT NULL"));
                Assert.Equal(6, Scalar("SELECT BinCount FROM ItemInventory WHERE CribBin = '58-A1'"));
                form.Close();
            }
        }

        /// <summary>
        /// With no current crib to select at the start, choosing a crib still lists that crib's
        /// counts alone.
        /// </summary>
        [Fact]
        public void ChoosingACribListsItsCountsWhenNoCurrentCribWasSelected()
        {
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name) VALUES (158, 'Crib 158'), (159, 'Crib 159')");
            TestDatabase.Execute("INSERT INTO ItemInventory (CribBin, Crib, BinQuantity) VALUES ('158-A1', 158, 1), ('159-A1', 159, 1)");
            WxPrincipal.Login(WxIdentity.GetATRIdentity("J58EMP", "Jo"));
            ContextHelper.CurrentCrib = 0;

            using (var form = new Form())
            {
                var control = new CycleCountingControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();

                WxGrid cribs = Field<WxGrid>(control, "cribGrid");
                cribs.MainGridView.SelectRow(cribs.MainGridView.FindRowHandle(o => ((Crib)o).CribMember == 158));
                Application.DoEvents();

                var counts = ((BindingSource)Field<WxGrid>(control, "itemInventoryGrid").DataSource).DataSource as WORMapperEditableRootList<ItemInventory>;
                Assert.Contains(counts, c => c.CribBin == "158-A1");
                Assert.DoesNotContain(counts, c => c.CribBin == "159-A1");
                form.Close();
            }
        }
    }
}
