using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// Issue at the crib counter, then cancel the issue whole (CancelTransactionCommand) or
    /// return part of it (the ReturnPartOfTransaction screen, CancelTransactionControl), as the
    /// desktop client runs them behind its licence check, and what the cancel screen shows.
    /// </summary>
    public class IssueReturnTests
    {
        /// <summary>Answers the modal dialogs: the first choice of a MultiChoiceForm, else the given result (noting a message box's text in seen).</summary>
        internal static System.Windows.Forms.Timer Answer(DialogResult result, System.Text.StringBuilder seen = null)
        {
            // what earlier steps left queued is handled first: under Mono it could end the next dialog's modal loop before it is answered
            Application.DoEvents();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal)
                        continue;
                    var choice = f as MultiChoiceForm;
                    if (choice != null)
                        Descendants(choice).OfType<Button>().First().PerformClick();
                    else
                    {
                        if (seen != null)
                            seen.AppendLine(f.Text + ": " + string.Join(" ", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(fi => fi.FieldType == typeof(string)).Select(fi => fi.GetValue(f))));
                        f.DialogResult = result;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        internal static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }

        private static long Long(string sql, params object[] values)
        {
            return Convert.ToInt64(TestDatabase.Scalar(sql, values));
        }

        [Fact]
        public void IssueAtTheCounterThenCancelWholeAndInPart()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name) VALUES (541, 'C541')");
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('E541', 'Ed')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, DefaultQty) VALUES ('IT541', 'Drill', 3)");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('541-A1', 541, 'IT541', 10)");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 541;

            // Issue: employee chosen, item scanned, Issue pressed.
            using (var control = new IssueItemControl())
            {
                control.CreateControl();
                if (control.IssueManager == null)
                    control.Reset();
                control.IssueManager.EmployeeID = "E541";
                typeof(IssueItemControl).GetMethod("ProcessItemEntry", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { "IT541", true });
                var issue = (DevExpress.XtraBars.BarItem)typeof(IssueItemControl).GetField("barItemIssue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                issue.PerformClick();
            }
            Assert.Equal(7L, Long("SELECT BinQuantity FROM STATION WHERE CribBin = '541-A1'"));
            Assert.Equal(3L, Long("SELECT Quantity FROM CHECKOUT WHERE Employee = 'E541' AND CribBin = '541-A1'"));
            int transnumber = (int)Long("SELECT Transnumber FROM TRANS WHERE CribBin = '541-A1' AND TypeDescription = 'ISSUE' AND Quantity = 3");

            // Return part: the ReturnPartOfTransaction screen opens on the transaction, 1 is
            // entered and saved (first choice: save).
            TRANS trans = TRANS.Get(transnumber);
            Assert.True(Dispatcher.CommandTable["ReturnPartOfTransaction"].IsEnabled(null, trans));
            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            {
                ValviVik.CribMaster.UI.Mdi.UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["ReturnPartOfTransaction"].Invoke(null, trans);
                var screen = Descendants(tabs.SelectedPage.MdiChild).OfType<CancelTransactionControl>().Single();
                var quantity = (DevExpress.XtraEditors.SpinEdit)typeof(CancelTransactionControl).GetField("quantitySpinEdit1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
                // What the quantity editor writes back (Mono's Binding can't turn its decimal into int?).
                var canceller = (ValviVik.CribMaster.BOL.Managers.IssueManager.TransactionCanceller)((BindingSource)quantity.DataBindings["EditValue"].DataSource).Current;
                canceller.Quantity = 1;
                using (Answer(DialogResult.OK))
                    ((ISavableControl)screen).Save();
            }
            Application.ThreadException -= onError;
            Assert.Null(screenError);
            Assert.Equal(8L, Long("SELECT BinQuantity FROM STATION WHERE CribBin = '541-A1'"));
            Assert.Equal(2L, Long("SELECT Quantity FROM CHECKOUT WHERE Employee = 'E541' AND CribBin = '541-A1'"));
            Assert.Equal(2L, Long("SELECT Quantity FROM TRANS WHERE Transnumber = @p0", transnumber));
            Assert.Equal(-1L, Long("SELECT Quantity FROM TRANS WHERE CribBin = '541-A1' AND TypeDescription = 'CANCL' AND IssuedTo = 'E541'"));

            // Cancel the rest: the command asks, the user says Yes.
            trans = TRANS.Get(transnumber);
            Assert.True(Dispatcher.CommandTable["CancelTransactionCommand"].IsEnabled(null, trans));
            using (Answer(DialogResult.Yes))
                Dispatcher.CommandTable["CancelTransactionCommand"].Invoke(null, trans);
            Assert.Equal(10L, Long("SELECT BinQuantity FROM STATION WHERE CribBin = '541-A1'"));
            Assert.Equal(0L, Long("SELECT COUNT(*) FROM CHECKOUT WHERE Employee = 'E541' AND CribBin = '541-A1'"));
            Assert.Equal((long)TRANS.TRANS_STATUS_WITH_CANCEL_NOFIFOADJ, Long("SELECT Status FROM TRANS WHERE Transnumber = @p0", transnumber));
            Assert.Equal(-3L, Long("SELECT SUM(Quantity) FROM TRANS WHERE CribBin = '541-A1' AND TypeDescription = 'CANCL'"));
            Assert.False(Dispatcher.CommandTable["CancelTransactionCommand"].IsEnabled(null, TRANS.Get(transnumber)));
        }

        /// <summary>The cancel screen of a transaction issued to another employee shows that employee's name as Issued To.</summary>
        [Fact]
        public void CancelScreenShowsTheIssuedToName()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('E543', 'Clerk'), ('R543', 'Receiver')");
            TestDatabase.Execute("INSERT INTO TRANS (Item, Employee, IssuedTo, Quantity, TypeDescription) VALUES ('IT543', 'E543', 'R543', 1, 'ISSUE')");
            TRANS trans = TRANS.Get((int)Long("SELECT Transnumber FROM TRANS WHERE Item = 'IT543'"));
            LayoutTests.OnMain(tabs =>
            {
                var screen = Descendants(LayoutTests.Open(tabs, "ReturnPartOfTransaction", trans)).OfType<CancelTransactionControl>().Single();
                Assert.Equal("Receiver", ((DevExpress.XtraEditors.TextEdit)LayoutTests.Field(screen, "issuedToNameTextEdit")).Text);
            });
        }

        /// <summary>
        /// A pick against a reservation: the Pick Item screen lists the open reservation lines, the
        /// quantity picked (what double clicks on the line count) is issued to the employee it was reserved for.
        /// </summary>
        /// <summary>Reserve pressed with nothing picked leaves the issue screen's bindings updating.</summary>
        [Fact]
        public void ReserveWithNothingPickedKeepsTheScreenBound()
        {
            TestDatabase.EnsureCreated();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            using (var control = new IssueItemControl())
            {
                control.CreateControl();
                if (control.IssueManager == null)
                    control.Reset();
                ((DevExpress.XtraBars.BarItem)typeof(IssueItemControl).GetField("barItemReserve", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control)).PerformClick();
                Assert.True(((BindingSource)typeof(IssueItemControl).GetField("issueManagerBindingSource", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control)).RaiseListChangedEvents);
            }
        }

        [Fact]
        public void PickIssuesAReservedLine()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name) VALUES (542, 'C542')");
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('E542', 'Eve')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('IT542', 'Tap')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('542-A1', 542, 'IT542', 5)");
            TestDatabase.Execute("INSERT INTO Reservation (ReservationNo, ReservedForEmployee, DateCreated, ReservationStatus) VALUES (5421, 'E542', @p0, 0)", DateTime.Now);
            TestDatabase.Execute("INSERT INTO ReservationDetail (ReservationDetailNo, ReservationNo, ReservationCribBin, ReservationCrib, ReservationItemNumber, ReservationQuantity, ReservationActualQuantity, ReservationDetailStatus, ItemType) VALUES (5421, 5421, '542-A1', 542, 'IT542', 2, 0, 0, 0)");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 542;
            ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Write("Advanced", "EnablePickItems", true);
            Dispatcher.Enabled = true;
            Assert.True(Dispatcher.IsEnabled("PickItem", null));

            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            var dialogs = new System.Text.StringBuilder();
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            using (Answer(DialogResult.Cancel, dialogs))
            {
                ValviVik.CribMaster.UI.Mdi.UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["PickItem"].Invoke(null, null);
                Assert.Null(screenError);
                var screen = Descendants(tabs.SelectedPage.MdiChild).OfType<PickItemCntrl>().Single();
                var grid = (GridWithQtyControl)typeof(PickItemCntrl).GetField("gridWithQtyControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
                var line = Enumerable.Range(0, grid.GridControl.MainGridView.RowCount).Select(i => grid.GridControl.MainGridView.GetRow(i)).OfType<ReservationDetail>().Single(d => d.ReservationDetailNo == 5421);
                grid.ValueCache[line] = 2;
                ((DevExpress.XtraBars.BarItem)typeof(PickItemCntrl).GetField("barItemIssue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen)).PerformClick();
            }
            Application.ThreadException -= onError;
            Assert.Null(screenError);
            Assert.True(dialogs.Length == 0, dialogs.ToString());
            Assert.Equal(3L, Long("SELECT BinQuantity FROM STATION WHERE CribBin = '542-A1'"));
            Assert.Equal(2L, Long("SELECT Quantity FROM TRANS WHERE CribBin = '542-A1' AND TypeDescription = 'ISSUE' AND IssuedTo = 'E542'"));
            Assert.Equal(2L, Long("SELECT ReservationActualQuantity FROM ReservationDetail WHERE ReservationDetailNo = 5421"));
        }
    }
}
