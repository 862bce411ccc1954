using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using Xunit;

// The station test runs the program on its own thread: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CribMasterRemote.Tests
{
    /// <summary>The remote station's sign-on from a badge and its pick list (needs a display: xvfb-run -a).</summary>
    public class RemoteStationTests
    {
        private static void Execute(string sql)
        {
            ValviVik.CribMaster.Data.GlobalSettings.ForceDatabaseInitialization();
            Csla.WORMapper.TransactionContext.ExecuteInTransaction("Base", tx => tx.ExecuteCommand(sql));
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The station runs SignOnNewUser with the badge's employee ID as the target (MDIForm's
        /// login): the sign-on panel opens with that ID filled in.
        /// </summary>
        [Fact]
        public void SignOnFromABadgeFillsInTheEmployeeID()
        {
            TestDatabase.EnsureCreated();
            string shown = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f.Text == "Sign On");
                if (form == null)
                    return;
                timer.Stop();
                shown = form.Controls.OfType<UserLoginControl>().Select(c => c.UserID).FirstOrDefault();
                form.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            Dispatcher.CommandTable["SignOnNewUser"].Invoke(null, "J72EMP");
            timer.Stop();
            Assert.Equal("J72EMP", shown);
        }

        /// <summary>
        /// Issue Items: each bin added shows as a line of the pick list, and a line removed
        /// before the issue leaves it.
        /// </summary>
        [Fact]
        public void EachBinAddedShowsInThePickListAndCanBeRemoved()
        {
            TestDatabase.EnsureCreated();
            Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('J72E', 'Jo')");
            Execute("INSERT INTO INVENTRY (ItemNumber, Description1, DefaultQty) VALUES ('J72-IT', 'Tap', 1)");
            Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity, Quantity) VALUES ('1-C1', 1, 'C1', 'J72-IT', 5, 5), ('1-C2', 1, 'C2', 'J72-IT', 5, 5)");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));

            using (var form = new Form())
            using (var control = new IssueItemControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(control);
                form.Show();
                control.IssueManager.EmployeeID = "J72E";
                var add = typeof(IssueItemControl).GetMethod("ProcessItemEntry", BindingFlags.NonPublic | BindingFlags.Instance);
                var lines = Field<DevExpress.XtraGrid.Views.Grid.GridView>(control, "issueBinGridView");

                add.Invoke(control, new object[] { "1-C1", true });
                Assert.Equal(1, lines.RowCount);
                add.Invoke(control, new object[] { "1-C2", true });
                Assert.Equal(new[] { "1-C1", "1-C2" }, Enumerable.Range(0, lines.RowCount).Select(i => ((ValviVik.CribMaster.BOL.Managers.IssueManager.IssueBin)lines.GetRow(i)).CribBin));

                lines.FocusedRowHandle = 0;
                Field<DevExpress.XtraBars.BarItem>(control, "barItemRemove").PerformClick();
                Assert.Equal("1-C2", ((ValviVik.CribMaster.BOL.Managers.IssueManager.IssueBin)lines.GetRow(0)).CribBin);
                Assert.Equal(1, lines.RowCount);
            }
        }

        /// <summary>
        /// A work order entered on Issue Items shows its description in the box beside it
        /// (not the manager's type name) and goes on the issue's TRANS row.
        /// </summary>
        [Fact]
        public void AWorkOrderEnteredShowsItsDescriptionAndGoesOnTheIssue()
        {
            TestDatabase.EnsureCreated();
            Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('J72W', 'Wo')");
            Execute("INSERT INTO INVENTRY (ItemNumber, Description1, DefaultQty) VALUES ('J72-WI', 'Reamer', 1)");
            Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity, Quantity) VALUES ('1-W1', 1, 'W1', 'J72-WI', 5, 5)");
            Execute("INSERT INTO WO (WOID, WODescription) VALUES ('J72-WO', 'Fix press')");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));

            using (var form = new Form())
            using (var control = new IssueItemControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(control);
                form.Show();
                control.IssueManager.EmployeeID = "J72W";
                // typed in the Work Order box, then the box is left (Validating writes its binding)
                var wo = Field<PopupGridEdit>(control, "woPopupGridEdit");
                wo.EditControl.Text = "J72-WO";
                typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wo, new object[] { new System.ComponentModel.CancelEventArgs() });
                Assert.Equal("Fix press", Field<Control>(control, "wODescriptionTextEdit").Text);

                typeof(IssueItemControl).GetMethod("ProcessItemEntry", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { "1-W1", true });
                Field<DevExpress.XtraBars.BarItem>(control, "barItemIssue").PerformClick();
            }
            var trans = ValviVik.CribMaster.Data.TRANS.GetFirst("CribBin={0}", "Transnumber", "1-W1");
            Assert.Equal(ValviVik.CribMaster.Data.WO.ResolveWOID("J72-WO").WONo, trans.WONo);
        }
    }
}
