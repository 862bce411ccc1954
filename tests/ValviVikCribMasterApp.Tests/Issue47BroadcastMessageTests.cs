using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.CribMaster.App;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Forms;
using Xunit;

namespace ValviVikCribMasterApp.Tests
{
    /// <summary>Issue 47 (J063): the ribbon's Broadcast Message (needs a display: xvfb-run -a).</summary>
    public class Issue47BroadcastMessageTests
    {
        /// <summary>
        /// A user who holds Misc:Security clicks System -> Broadcast Message: its drop-down opens with the message box,
        /// and the message typed there is stored for every client (Options/BroadcastMsg).
        /// </summary>
        [Fact]
        public void A_message_typed_in_the_Broadcast_Message_drop_down_is_sent()
        {
            AppDomain domain = AppDomain.CreateDomain("client", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                Assert.Equal("Issue 47 says hello", ((Client)domain.CreateInstanceAndUnwrap(typeof(Client).Assembly.FullName, typeof(Client).FullName)).TypeABroadcastMessage());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public class Client : MarshalByRefObject
        {
            private static object Run(string sql)
            {
                using (var connection = new SQLiteConnection(Cfg.GetConnectionSettings("Base").ConnectionString))
                {
                    connection.Open();
                    return new SQLiteCommand(sql, connection).ExecuteScalar();
                }
            }

            private static void Raise(Control control, string method, EventArgs e)
            {
                typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
            }

            public string TypeABroadcastMessage()
            {
                TestDatabase.EnsureCreated();
                Run("INSERT INTO EMPLOYEE (ID, Name, EmployeeAccessLevel, EmployeePassword) VALUES ('E47', 'Eve', 5, 'pw47'); " +
                    "INSERT INTO FunctionNames (FunctionGrpName, FunctionName, FunctionType) VALUES ('Misc', 'Security', 0); " +
                    "INSERT INTO EmployeeSecurityExt (EmployeeID, FunctionID) SELECT 'E47', FunctionId FROM FunctionNames WHERE FunctionGrpName = 'Misc' AND FunctionName = 'Security'");
                Exception error = null;
                var ui = new Thread(() => { try { typeof(RibbonFormAlt1).Assembly.EntryPoint.Invoke(null, null); } catch (Exception ex) { error = ex; } });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();

                // answers the licence notices and Sign On (as E47) until the employee is signed on
                RibbonFormAlt1 main = null;
                var clock = Stopwatch.StartNew();
                while (main == null && clock.Elapsed < TimeSpan.FromSeconds(20) && ui.IsAlive)
                {
                    try
                    {
                        var f = Application.OpenForms.OfType<RibbonFormAlt1>().FirstOrDefault();
                        if (f != null && f.IsHandleCreated && (bool)f.Invoke(new Func<bool>(() =>
                        {
                            var notice = Application.OpenForms.OfType<LicenseNotificationForm>().FirstOrDefault();
                            if (notice != null) { notice.BeginInvoke(new Action(notice.CancelButton.PerformClick)); return false; }
                            var signOn = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == "Sign On");
                            if (signOn != null)
                            {
                                var login = signOn.Controls.OfType<ValviVik.CribMaster.UI.Controls.UserLoginControl>().Single();
                                login.UserID = "E47";
                                login.Passwd = "pw47";
                                signOn.BeginInvoke(new Action(((Button)signOn.AcceptButton).PerformClick));
                                return false;
                            }
                            return Application.OpenForms.Count == 1 && WxSystem.UserManager.CurrentUser != null && WxSystem.UserManager.CurrentUser.ID == "E47";
                        })))
                            main = f;
                    }
                    catch (InvalidOperationException) { }
                    Thread.Sleep(100);
                }
                try
                {
                    Assert.True(main != null, "the client did not sign E47 on: " + error);
                    return (string)main.Invoke(new Func<string>(() =>
                    {
                        try
                        {
                            // the System page, then a press on Broadcast Message
                            var strip = main.Controls.Cast<Control>().SelectMany(Descendants).OfType<ToolStrip>().First(s => s.Items.Cast<ToolStripItem>().Any(i => i.Text == "Broadcast Message"));
                            ((TabControl)strip.Parent.Parent).SelectedTab = (TabPage)strip.Parent;
                            var item = (ToolStripDropDownItem)strip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Broadcast Message");
                            var press = new MouseEventArgs(MouseButtons.Left, 1, item.Bounds.X + 5, item.Bounds.Y + 5, 0);
                            Raise(strip, "OnMouseMove", press);
                            Raise(strip, "OnMouseDown", press);
                            Assert.True(item.DropDown.Visible, "the drop-down did not open");
                            var memo = item.DropDownItems.OfType<ToolStripControlHost>().Select(h => h.Control).OfType<DevExpress.XtraEditors.MemoEdit>().Single();
                            memo.MaskBox.Text = "Issue 47 says hello";
                            return (string)Run("SELECT String FROM GlobalSettings WHERE KeyName = 'Options_BroadcastMsg'");
                        }
                        catch (Exception ex) { return ex.GetBaseException().ToString(); }
                    }));
                }
                finally
                {
                    if (main != null)
                        main.BeginInvoke(new Action(Application.Exit));
                    Assert.True(ui.Join(TimeSpan.FromSeconds(30)));
                }
            }

            private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
            {
                return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Descendants));
            }
        }
    }
}
