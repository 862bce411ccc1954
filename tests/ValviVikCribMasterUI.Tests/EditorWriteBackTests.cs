using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTabbedMdi;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>An editor the user did not touch writes nothing back; a disabled check box keeps its value.</summary>
    public class EditorWriteBackTests
    {
        /// <summary>Opens a record's page in a tabbed main window as the signed-on user, runs the steps on it, and keeps the errors the screens throw.</summary>
        private static void OnPage(string user, Type type, object key, Action<Form> steps)
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(user, user));
            Dispatcher.Enabled = true;
            Exception error = null;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => error = error ?? e.Exception;
            Application.ThreadException += onError;
            try
            {
                using (var main = new Form { IsMdiContainer = true, ClientSize = new System.Drawing.Size(1200, 850) })
                using (var tabs = new XtraTabbedMdiManager { MdiParent = main })
                using (IssueReturnTests.Answer(DialogResult.OK, new System.Text.StringBuilder()))
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(type, key));
                    Application.DoEvents();
                    steps(tabs.SelectedPage.MdiChild);
                }
            }
            finally { Application.ThreadException -= onError; }
            Assert.True(error == null, error?.ToString());
        }

        private static T Editor<T>(Control page, string name) where T : Control
        {
            return IssueReturnTests.Descendants(page).OfType<T>().First(e => e.Name == name);
        }

        /// <summary>Focuses each editor in turn as a click does, types the comment and closes the page's tab (which saves it).</summary>
        private static void FocusThroughAndClose(Form page, string comment, params string[] editors)
        {
            foreach (var name in editors)
                Editor<BaseEdit>(page, name).Focus();
            Editor<MemoEdit>(page, editors.Last()).EditValue = comment;
            var header = page.MdiParent.Controls.OfType<ToolStrip>().Single().Items;
            header[header.IndexOf(header.Cast<ToolStripItem>().Single(i => i.Text == page.Text)) + 1].PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Editors the focus only passed through on the way to the comment write nothing back: a labor line's date
        /// (shown without its time) keeps its time, a request line's empty cost (a spin editor) stays empty.
        /// </summary>
        [Fact]
        public void EditorsTheFocusPassedThroughKeepTheirValues()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO WO (WOID, WODescription, WOStatusNo) VALUES ('W511', 'Pump', 0)");
            TestDatabase.Execute("INSERT INTO WOLabor (WONo, WOLaborDate, WOLaborEmployeeID) SELECT MAX(WONo), '2026-03-04 09:00:00', '*' FROM WO");
            int labor = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(WOLaborNo) FROM WOLabor"));
            TestDatabase.Execute("INSERT INTO Request (ReqCreatedByID) VALUES ('*')");
            TestDatabase.Execute("INSERT INTO RequestDetail (ReqNo, ReqDetItemNumber, ReqDetQuantity, ReqDetAltVendorNo, ReqDetStatusNo) SELECT MAX(ReqNo), 'I511', 2, 0, 0 FROM Request");
            int line = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(ReqDetNo) FROM RequestDetail"));
            // A priced line added without a blanket PO number (0, none, by the schema's default) keeps its cost when its page opens.
            TestDatabase.Execute("INSERT INTO RequestDetail (ReqNo, ReqDetItemNumber, ReqDetVendorNumber, ReqDetQuantity, ReqDetCost, ReqDetStatusNo) SELECT MAX(ReqNo), 'I511', 'V511', 2, 40, 0 FROM Request");
            int priced = line + 1;

            OnPage(WxIdentity.SuperUserId, typeof(WOLabor), labor, page => FocusThroughAndClose(page, "Seal", "wOLaborDateDateEdit", "wOLaborCommentMemoEdit"));
            OnPage(WxIdentity.SuperUserId, typeof(RequestDetail), line, page => FocusThroughAndClose(page, "Rush", "reqDetCostNullableTextEdit", "reqDetCommentsMemoEdit"));
            OnPage(WxIdentity.SuperUserId, typeof(RequestDetail), priced, page => FocusThroughAndClose(page, "Soon", "reqDetCommentsMemoEdit"));
            Assert.Equal("Seal|09:00", TestDatabase.Scalar("SELECT WOLaborComment || '|' || strftime('%H:%M', WOLaborDate) FROM WOLabor WHERE WOLaborNo = @p0", labor));
            Assert.Equal("Rush|", TestDatabase.Scalar("SELECT ReqDetComments || '|' || IFNULL(ReqDetCost, '') FROM RequestDetail WHERE ReqDetNo = @p0", line));
            Assert.Equal("Soon|40", TestDatabase.Scalar("SELECT ReqDetComments || '|' || ReqDetCost FROM RequestDetail WHERE ReqDetNo = @p0", priced));
        }

        /// <summary>On an Asset page of an employee without Asset rights (its editors disabled) a typed R, as the message loop passes it on, leaves "&amp;Remove from active asset list" clear.</summary>
        [Fact]
        public void ADisabledCheckBoxIgnoresItsMnemonic()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E513', 'Eve')");
            TestDatabase.Execute("INSERT INTO Asset (AssetNo, AssetID, AssetDescription, AssetInactive) VALUES (511, 'A511', 'Lathe', 0)");

            OnPage("E513", typeof(Asset), 511, page =>
            {
                var remove = Editor<CheckEdit>(page, "assetInactiveCheckEdit");
                Assert.False(remove.Enabled);
                var key = Message.Create(IssueReturnTests.Descendants(page).First(c => c.Focused).Handle, 0x102 /* WM_CHAR */, (IntPtr)'r', IntPtr.Zero);
                Assert.Equal(PreProcessControlState.MessageProcessed, Control.FromHandle(key.HWnd).PreProcessControlMessage(ref key));
                Assert.False(remove.Checked);
            });
        }
    }
}
