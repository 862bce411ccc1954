using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTabbedMdi;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.RequestControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A request's new line takes typing in its cells.</summary>
    public class RequestNewLineTests
    {
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Sends the message to the focused control as the message loop passes it (a key down first to the parents).</summary>
        private static void Send(Form form, int message, int wParam, int lParam = 0)
        {
            var target = IssueReturnTests.Descendants(form).Single(c => c.Focused);
            var m = Message.Create(target.Handle, message, (IntPtr)wParam, (IntPtr)lParam);
            if (message != 0x100 || target.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                WndProc.Invoke(target, new object[] { m });
            Application.DoEvents();
        }

        private static void Type(Form form, string text)
        {
            foreach (char c in text)
                Send(form, 0x102, c);
        }

        /// <summary>Clicks the cell with the left button, as the window system sends it.</summary>
        private static void Click(ColumnView view, string field)
        {
            var display = IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single();
            var cell = display.GetCellDisplayRectangle(display.Columns.Cast<DataGridViewColumn>().Single(c => ((GridColumn)c.Tag).FieldName == field).Index, view.FocusedRowHandle, false);
            foreach (int message in new[] { 0x201, 0x202 })
                WndProc.Invoke(display, new object[] { Message.Create(display.Handle, message, (IntPtr)(0x202 - message), (IntPtr)(((cell.Y + 5) << 16) | (cell.X + 5))) });
            Application.DoEvents();
        }

        /// <summary>
        /// On a request's page, Add, then the new row's quantity (Right to its cell, F2, typed), item number and cost
        /// (a click opens the cell's editor, typed) and Apply Changes save the line with its cost; the line's own page
        /// (Properties) saves a comment applied there, and the line keeps its cost.
        /// </summary>
        [Fact]
        public void ANewLineTypedIntoItsCellsIsSavedWithItsCost()
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            Dispatcher.CommandTable["ChildListPropertyPageByKey"].RequiresLicense = false; // the line's page opens behind the licence check
            TestDatabase.Execute("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1) VALUES ('I5523', 'Tap')");
            TestDatabase.Execute("INSERT INTO Request (ReqCreatedByID) VALUES ('*')");
            object request = TestDatabase.Scalar("SELECT MAX(ReqNo) FROM Request");
            TestDatabase.Execute("INSERT INTO RequestDetail (ReqNo, ReqDetItemNumber, ReqDetQuantity, ReqDetAltVendorNo, ReqDetStatusNo) VALUES (@p0, 'I5521', 2, 0, 0), (@p0, 'I5522', 1, 0, 0)", request);
            var seen = new System.Text.StringBuilder();
            GridViewManager.IsAutoPopulate = true; // as the main window does
            try
            {
                using (var main = new Form { IsMdiContainer = true, ClientSize = new System.Drawing.Size(1200, 850) })
                using (var tabs = new XtraTabbedMdiManager { MdiParent = main })
                using (IssueReturnTests.Answer(DialogResult.OK, seen))
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(typeof(Request), Convert.ToInt32(request)));
                    Application.DoEvents();
                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).ToList();
                    var lines = page.OfType<RequestInfoControl>().Single();
                    var view = ((LazyChildrenGridControl)PurchasingTests.Field(lines, "lazyChildrenGridControl1")).GridControl.MainGridView;
                    ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(lines, "barItemAdd")).PerformClick();
                    Application.DoEvents();
                    Send(main, 0x100, (int)Keys.Right);
                    Send(main, 0x100, (int)Keys.F2);
                    Type(main, "4");
                    Click(view, "ReqDetItemNumber");
                    Type(main, "I5523");
                    Click(view, "ReqDetCost");
                    Assert.NotNull(view.ActiveEditor);
                    Type(main, "12.5");
                    var apply = page.OfType<Button>().Single(b => b.Text == "Apply Changes" && b.Visible);
                    apply.Focus(); // as the click on it does
                    apply.PerformClick();
                    Application.DoEvents();
                    // the saved line opened on its own page (Properties): a comment applied there is saved with its request
                    view.FocusedRowHandle = view.RowCount - 1; // the new line, as a click on it chooses it
                    ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(lines, "barItemProperties")).PerformClick();
                    Application.DoEvents();
                    var linePage = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).ToList();
                    var comments = linePage.OfType<DevExpress.XtraEditors.MemoEdit>().Single(e => e.Name == "reqDetCommentsMemoEdit");
                    comments.Focus();
                    comments.EditValue = "Rush";
                    apply = linePage.OfType<Button>().Single(b => b.Text == "Apply Changes" && b.Visible);
                    Assert.True(apply.Parent.ClientRectangle.Contains(apply.Bounds)); // the navigator shows it whole
                    apply.Focus();
                    apply.PerformClick();
                    Application.DoEvents();
                }
            }
            finally { GridViewManager.IsAutoPopulate = false; }
            Assert.Equal("", seen.ToString());
            Assert.Equal("4|12.5|Rush", TestDatabase.Scalar("SELECT ReqDetQuantity || '|' || ReqDetCost || '|' || ReqDetComments FROM RequestDetail WHERE ReqNo = @p0 AND ReqDetItemNumber = 'I5523'", request));
        }
    }
}
