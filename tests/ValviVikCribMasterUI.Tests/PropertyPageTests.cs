using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTabbedMdi;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.PurchasingControls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// Record pages opened as the client opens them (behind its licence check) show their record, save a
    /// field typed there when their tab is closed, keep their tab when the record's rules refuse it, and close.
    /// </summary>
    public class PropertyPageTests
    {
        private static Exception _error;

        private static void Login()
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            if (!ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.IsInitialized)
                ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);
        }

        /// <summary>Runs the steps in a tabbed main window; the dialogs shown are answered and noted, errors the screens throw kept.</summary>
        private static string InMainWindow(DialogResult answer, Action<XtraTabbedMdiManager> steps)
        {
            Login();
            _error = null;
            ThreadExceptionEventHandler onError = (s, e) => _error = _error ?? e.Exception;
            Application.ThreadException += onError;
            var dialogs = new System.Text.StringBuilder();
            try
            {
                using (var main = new Form { IsMdiContainer = true, ClientSize = new System.Drawing.Size(1200, 850) })
                using (var tabs = new XtraTabbedMdiManager { MdiParent = main })
                using (IssueReturnTests.Answer(answer, dialogs))
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    steps(tabs);
                }
            }
            finally
            {
                Application.ThreadException -= onError;
            }
            Assert.Null(_error);
            return dialogs.ToString();
        }

        private static Form Open(XtraTabbedMdiManager tabs, Type type, object key)
        {
            Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(type, key));
            Application.DoEvents();
            return tabs.SelectedPage.MdiChild;
        }

        private static void Pump(Func<bool> done, int milliseconds)
        {
            for (var clock = System.Diagnostics.Stopwatch.StartNew(); !done() && clock.ElapsedMilliseconds < milliseconds;)
                Application.DoEvents();
        }

        private static T Editor<T>(Control page, string name) where T : BaseEdit
        {
            return IssueReturnTests.Descendants(page).OfType<T>().First(e => e.Name == name);
        }

        /// <summary>Types into an editor as a user does (it takes the focus) and closes the tab with its header's close button.</summary>
        private static void TypeAndCloseTab(Form page, string editor, object value)
        {
            if (editor != null)
            {
                var edit = Editor<BaseEdit>(page, editor);
                edit.Focus();
                edit.EditValue = value;
            }
            var header = page.MdiParent.Controls.OfType<ToolStrip>().Single().Items;
            header[header.IndexOf(header.Cast<ToolStripItem>().Single(i => i.Text == page.Text)) + 1].PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// A tag's page (its serial ID popup empty) closes and saves the RFID typed there; an empty
        /// RFID is refused with its message and the tab stays. A bin edited in Bin Records' Properties panel is saved when the
        /// list is closed; a new employee closed with only an ID typed is saved with no name.
        /// </summary>
        [Fact]
        public void ATypedFieldIsSavedWhenItsTabIsClosedAndARefusedOneKeepsItsTab()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name) VALUES (441, 'C441')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I441', 'Drill')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('441-A1', 441, 'I441', 10)");
            TestDatabase.Execute("INSERT INTO RFID (RFID, ItemNumber, CribBin) VALUES ('R441', 'I441', '441-A1')");
            int tag = Convert.ToInt32(TestDatabase.Scalar("SELECT RFIDNo FROM RFID WHERE RFID = 'R441'"));

            string dialogs = InMainWindow(DialogResult.Cancel, tabs =>
            {
                Form page = Open(tabs, typeof(RFID), tag);
                TypeAndCloseTab(page, "rFIDMemberTextEdit", "R441B");
                Assert.True(page.IsDisposed);

                page = Open(tabs, typeof(RFID), tag);
                TypeAndCloseTab(page, "rFIDMemberTextEdit", "");
                Assert.False(page.IsDisposed);
            });
            Assert.Contains("RFID", dialogs);
            Assert.Equal("R441B", TestDatabase.Scalar("SELECT RFID FROM RFID WHERE RFIDNo = @p0", tag));

            InMainWindow(DialogResult.OK, tabs =>
            {
                Dispatcher.CommandTable["CribBinObjectList"].Invoke(null, null);
                Form list = tabs.SelectedPage.MdiChild;
                var grid = IssueReturnTests.Descendants(list).OfType<GridWithProperties>().Single();
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)IssueReturnTests.Descendants(list).OfType<ValviVik.CribMaster.UI.WxGrid>().First().MainView;
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => ((STATION)view.GetRow(i)).CribBin == "441-A1");
                grid.Host.CurrentPropertiesButton.PerformClick();
                Application.DoEvents();
                TypeAndCloseTab(list, "commentsMemoEdit", "Top shelf");
                Assert.True(list.IsDisposed);

                Dispatcher.CommandTable["NewObject:EMPLOYEE"].Invoke(null, null);
                TypeAndCloseTab(tabs.SelectedPage.MdiChild, "idTextEdit", "K44");
            });
            Assert.Equal("Top shelf", TestDatabase.Scalar("SELECT Comments FROM STATION WHERE CribBin = '441-A1'"));
            Assert.Equal(DBNull.Value, TestDatabase.Scalar("SELECT Name FROM EMPLOYEE WHERE ID = 'K44'"));
        }

        /// <summary>
        /// Items To Order's Order Detail, the lot, CNS class and batch transaction pages show
        /// their record's members; the lot's transactions tab lists its transactions, a lot comment is saved on close; a
        /// transaction's page takes typing.
        /// </summary>
        [Fact]
        public void PagesShowTheMembersTheyBind()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (442, 'C442', 'S442')");
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 442;
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName) VALUES ('V442', 'Acme')");
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('E442', 'Ed')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I442', 'Reamer')");
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, CribBin, Cost, NeedQuantity, Quantity, Crib, PendingOrderType, Description1) VALUES ('V442', 'I442', '442-A', 1, 2, 2, 442, 0, 'Reamer')");
            TestDatabase.Execute("INSERT INTO LotNumber (LotNumber, LotItemNumber) VALUES ('L442', 'I442')");
            int lot = Convert.ToInt32(TestDatabase.Scalar("SELECT LotNo FROM LotNumber WHERE LotNumber = 'L442'"));
            TestDatabase.Execute("INSERT INTO TRANS (Item, Quantity, Transdate, TypeDescription, LotNo) VALUES ('I442', 1, '2024-02-03', 'ISSUE', @p0)", lot);
            TestDatabase.Execute("INSERT INTO ClassDef (ClassIDCode, ClassName, DefaultItemClass) VALUES ('CL442', 'Cutters', 'TOOLS')");
            int cls = Convert.ToInt32(TestDatabase.Scalar("SELECT ClassNo FROM ClassDef WHERE ClassIDCode = 'CL442'"));
            TestDatabase.Execute("INSERT INTO BatchLog (BatchLogNo, BatchEmployee, BatchIssuedTo, BatchItemQualifier, BatchQuantity) VALUES (442, 'E442', 'E442', '/II442', 1)");

            string dialogs = InMainWindow(DialogResult.OK, tabs =>
            {
                Dispatcher.CommandTable["AuthorizePurchasing"].Invoke(null, null);
                var orders = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<AuthorizePurchasing>().Single();
                ((BarItem)PurchasingTests.Field(orders, "PropertiesItemBarButton")).PerformClick();
                Application.DoEvents();
                var detail = IssueReturnTests.Descendants(orders).OfType<EachOrderDataControl>().Single();
                Assert.Equal("Reamer", Editor<TextEdit>(detail, "itemDescriptionTextEdit").EditValue);
                Assert.Equal("Acme", Editor<TextEdit>(detail, "vendorNameTextEdit").Text);

                Form page = Open(tabs, typeof(LotNumber), lot);
                Assert.Equal("Reamer", Editor<TextEdit>(page, "description1TextEdit").EditValue);
                Assert.Equal(new DateTime(2024, 2, 3), Editor<DateEdit>(page, "lotLastTransDateDateEdit").EditValue);
                var lotPage = IssueReturnTests.Descendants(page).OfType<PropertyPageControl>().Single();
                var transactions = (GridWithToolbar)lotPage.Find(typeof(GridWithToolbar));
                lotPage.SelectPageWithControl(transactions);
                Application.DoEvents();
                Assert.Single(transactions.GridBindingSource.List.Cast<TRANS>());
                lotPage.SelectPageWithControl(lotPage.Find(typeof(LotNumberControl)));
                TypeAndCloseTab(page, "lotCommentsMemoEdit", "Heat 7");

                page = Open(tabs, typeof(ClassDef), cls);
                Assert.Equal("TOOLS", Editor<LookUpEdit>(page, "defaultItemClassLookUpEdit").EditValue);

                var trans = Convert.ToInt32(TestDatabase.Scalar("SELECT Transnumber FROM TRANS WHERE LotNo = @p0", lot));
                Assert.True(Editor<MemoEdit>(Open(tabs, typeof(TRANS), trans), "transCommentMemoEdit").Enabled);

                page = Open(tabs, typeof(BatchLog), 442);
                Assert.Equal("Ed", Editor<TextEdit>(page, "issuedToNameTextEdit").EditValue);
                Assert.Equal("Reamer", Editor<TextEdit>(page, "description1TextEdit").EditValue);
            });
            Assert.True(dialogs.Length == 0, dialogs);
            Assert.Equal("Heat 7", TestDatabase.Scalar("SELECT LotComments FROM LotNumber WHERE LotNo = @p0", lot));
        }

        /// <summary>
        /// A WO template's schedule and a request line's page open with no error; closing a camera's page stops its
        /// live image (the page's timer asked the camera again after the page was gone, and then threw).
        /// </summary>
        [Fact]
        public void ScheduleRequestLineAndCameraPagesOpenAndClose()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (442, 'C442', 'S442')");
            TestDatabase.Execute("INSERT INTO WODef (WODefNo, WODefID, WODefDescription) VALUES (443, 'T443', 'Monthly')");
            TestDatabase.Execute("INSERT INTO WODefSchedule (WODefNo, Interval, IntervalType) VALUES (443, 30, 0)");
            int schedule = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(WODefScheduleNo) FROM WODefSchedule"));
            TestDatabase.Execute("INSERT INTO Request (ReqCreatedByID, ReqCrib) VALUES ('*', 442)");
            TestDatabase.Execute("INSERT INTO RequestDetail (ReqNo, ReqDetItemNumber, ReqDetQuantity, ReqDetStatusNo) SELECT MAX(ReqNo), 'I443', 2, 0 FROM Request");
            int line = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(ReqDetNo) FROM RequestDetail"));
            var camera = new TcpListener(IPAddress.Loopback, 0);
            camera.Start();
            int asked = 0;
            bool closed = false;
            new Thread(() =>
            {
                // answers with a closed connection while the page is open; a question after it is closed is left waiting
                try { while (true) { var c = camera.AcceptTcpClient(); Interlocked.Increment(ref asked); if (!closed) c.Close(); } }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
            TestDatabase.Execute("INSERT INTO CAMERA (CameraID, Crib, ImageURL) VALUES ('CAM443', 442, @p0)", "http://127.0.0.1:" + ((IPEndPoint)camera.LocalEndpoint).Port + "/image.jpg");
            try
            {
                InMainWindow(DialogResult.OK, tabs =>
                {
                    Assert.Equal(30, Editor<TextEdit>(Open(tabs, typeof(WODefSchedule), schedule), "intervalTextEdit").EditValue);
                    Assert.Equal(2, Editor<SpinEdit>(Open(tabs, typeof(RequestDetail), line), "reqDetQuantitySpinEdit").EditValue);

                    // closed just after the page has shown an image: the next one would be asked for half a second later
                    Form page = Open(tabs, typeof(CAMERA), "CAM443");
                    Pump(() => asked > 0, 5000);
                    Pump(() => false, 150);
                    closed = true;
                    int before = asked;
                    TypeAndCloseTab(page, null, null);
                    Pump(() => false, 1500);
                    Assert.Equal(before, asked);
                });
            }
            finally
            {
                camera.Stop();
            }
        }
    }
}
