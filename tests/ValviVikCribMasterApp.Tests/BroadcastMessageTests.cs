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
    /// <summary>The ribbon's Broadcast Message (needs a display: xvfb-run -a).</summary>
    public class BroadcastMessageTests
    {
        /// <summary>
        /// A user who holds Misc:Security clicks System -> Broadcast Message: its drop-down opens with the message box,
        /// and the message typed there is stored for every client (Options/BroadcastMsg).
        /// </summary>
        [Fact]
        public void A_message_typed_in_the_Broadcast_Message_drop_down_is_sent()
        {
            Assert.Equal("The crib says hello", InAClient(client => client.TypeABroadcastMessage()));
        }

        /// <summary>
        /// An employee without Misc:Options finds System Options > Configuration... and User Defined
        /// Fields... greyed, as Security Access Codes is for want of its own right.
        /// </summary>
        [Fact]
        public void Commands_inside_a_drop_down_menu_are_greyed_without_their_right()
        {
            Assert.Equal("Configuration...:False, User Defined Fields...:False", InAClient(client => client.SystemOptionsOfARightlessEmployee()));
        }

        /// <summary>
        /// System -> Preferences -> Reset Column Headings, with no tab open, shows no error; with Item
        /// Records open in a saved sort, the list takes its default columns (unsorted) and the saved lists go.
        /// </summary>
        [Fact]
        public void Reset_Column_Headings_gives_an_open_list_its_default_columns()
        {
            Assert.Equal("no tab; sorted 1, saved 1; then sorted 0, saved 0", InAClient(client => client.ResetColumnHeadings()));
        }

        /// <summary>
        /// While a second employee is signed on, the first one's open list is hidden inside the client with no
        /// tab; it comes back as a tab when the first is current again, and is closed when that employee signs off.
        /// </summary>
        [Fact]
        public void An_employees_pages_wait_hidden_while_another_is_current_and_close_at_Sign_Off()
        {
            Assert.Equal("E53 current: Item Records hidden in the client, 0 tabs; E52 again: 1 tab; signed off: closed", InAClient(client => client.SwitchUsersWithATabOpen()));
        }

        /// <summary>Change Users' arrow lists the employees signed on, and choosing one makes that one current.</summary>
        [Fact]
        public void Change_Users_lists_the_employees_signed_on_and_makes_the_chosen_one_current()
        {
            Assert.Equal("Ann, Bob; Ann current", InAClient(client => client.ChooseFromChangeUsers()));
        }

        /// <summary>Runs the client in an AppDomain of its own, unloaded afterwards.</summary>
        private static string InAClient(Func<Client, string> run)
        {
            AppDomain domain = AppDomain.CreateDomain("client", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                return run((Client)domain.CreateInstanceAndUnwrap(typeof(Client).Assembly.FullName, typeof(Client).FullName));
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
                return OnSystemPage("E47", "pw47", "Broadcast Message", (strip, item) =>
                {
                    // a press on Broadcast Message
                    var press = new MouseEventArgs(MouseButtons.Left, 1, item.Bounds.X + 5, item.Bounds.Y + 5, 0);
                    Raise(strip, "OnMouseMove", press);
                    Raise(strip, "OnMouseDown", press);
                    Assert.True(item.DropDown.Visible, "the drop-down did not open");
                    var memo = item.DropDownItems.OfType<ToolStripControlHost>().Select(h => h.Control).OfType<DevExpress.XtraEditors.MemoEdit>().Single();
                    memo.MaskBox.Text = "The crib says hello";
                    return (string)Run("SELECT String FROM GlobalSettings WHERE KeyName = 'Options_BroadcastMsg'");
                });
            }

            /// <summary>E52 holds no right: the System Options menu's two Misc:Options commands, each with whether it is enabled.</summary>
            public string SystemOptionsOfARightlessEmployee()
            {
                TestDatabase.EnsureCreated();
                return OnSystemPage("E52", "secret", "System Options", (strip, item) =>
                {
                    item.ShowDropDown();
                    return string.Join(", ", item.DropDownItems.Cast<ToolStripItem>().Where(i => i.Text == "Configuration..." || i.Text == "User Defined Fields...").Select(i => i.Text + ":" + i.Enabled));
                });
            }

            public string ResetColumnHeadings()
            {
                TestDatabase.EnsureCreated();
                return OnSystemPage("E52", "secret", "Preferences", (strip, item) =>
                {
                    item.ShowDropDown();
                    var reset = item.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Reset Column Headings");
                    reset.PerformClick();
                    string seen = "no tab; ";
                    ValviVik.CribMaster.UI.Commands.Dispatcher.CommandTable["ItemObjectList"].RequiresLicense = false;
                    ValviVik.CribMaster.UI.Commands.Dispatcher.ExecuteCommand("ItemObjectList", strip.FindForm());
                    var view = Descendants(ValviVik.CribMaster.UI.Mdi.UIController.MdiMgr.SelectedPage.MdiChild).OfType<WxGrid>().Single().MainGridView;
                    view.Columns["Description1"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                    GridViewManager.CacheColumns(view, true);
                    GridViewManager.SaveCachedColumns(WxSystem.UserManager.CurrentUser);
                    string saved = "SELECT COUNT(*) FROM BinaryImage WHERE ImageSourceType = 5 AND EmployeeID = 'E52'";
                    seen += "sorted " + view.SortInfo.Count + ", saved " + Run(saved) + "; ";
                    reset.PerformClick();
                    return seen + "then sorted " + view.SortInfo.Count + ", saved " + Run(saved);
                });
            }

            public string SwitchUsersWithATabOpen()
            {
                TestDatabase.EnsureCreated();
                Run("INSERT INTO EMPLOYEE (ID, Name, EmployeeAccessLevel, EmployeePassword) VALUES ('E53', 'Bob', 5, 'pw53')");
                return OnSystemPage("E52", "secret", "Change Users", (strip, item) =>
                {
                    var main = strip.FindForm();
                    var first = WxSystem.UserManager.CurrentUser;
                    ValviVik.CribMaster.UI.Commands.Dispatcher.CommandTable["ItemObjectList"].RequiresLicense = false;
                    ValviVik.CribMaster.UI.Commands.Dispatcher.ExecuteCommand("ItemObjectList", main);
                    Form page = ValviVik.CribMaster.UI.Mdi.UIController.MdiMgr.SelectedPage.MdiChild;
                    SignOnAsWell(main, "E53", "pw53");
                    string seen = WxSystem.UserManager.CurrentUser.ID + " current: " + page.Text + (page.Visible ? " shown" : " hidden") + (page.MdiParent == main ? " in the client, " : " on its own, ") + ValviVik.CribMaster.UI.Mdi.UIController.MdiMgr.Pages.Count + " tabs; ";
                    WxSystem.UserManager.CurrentUser = first;
                    seen += "E52 again: " + ValviVik.CribMaster.UI.Mdi.UIController.MdiMgr.Pages.Count + " tab; ";
                    ValviVik.CribMaster.UI.Commands.Dispatcher.ExecuteCommand("SignOffUser", main);
                    return seen + "signed off: " + (page.IsDisposed ? "closed" : "left open");
                });
            }

            public string ChooseFromChangeUsers()
            {
                TestDatabase.EnsureCreated();
                Run("INSERT INTO EMPLOYEE (ID, Name, EmployeeAccessLevel, EmployeePassword) VALUES ('E53', 'Bob', 5, 'pw53')");
                return OnSystemPage("E52", "secret", "Change Users", (strip, item) =>
                {
                    SignOnAsWell(strip.FindForm(), "E53", "pw53");
                    item.ShowDropDown();
                    var users = item.DropDownItems.Cast<ToolStripItem>().ToList();
                    users.Single(i => i.Text == "Ann").PerformClick();
                    return string.Join(", ", users.Select(i => i.Text)) + "; " + WxSystem.UserManager.CurrentUser.Name + " current";
                });
            }

            /// <summary>Signs one more employee on by Sign On..., answering its box and the licence notice as a user does (clicks queued: Mono holds a timer's ticks while its handler runs).</summary>
            private static void SignOnAsWell(Form main, string id, string password)
            {
                bool answered = false;
                using (var answer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    answer.Tick += (s, e) =>
                    {
                        var notice = Application.OpenForms.OfType<LicenseNotificationForm>().FirstOrDefault();
                        if (notice != null)
                            notice.BeginInvoke(new Action(notice.CancelButton.PerformClick));
                        var signOn = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == "Sign On");
                        if (signOn != null && !answered)
                        {
                            answered = true;
                            var login = signOn.Controls.OfType<ValviVik.CribMaster.UI.Controls.UserLoginControl>().Single();
                            login.UserID = id;
                            login.Passwd = password;
                            signOn.BeginInvoke(new Action(((Button)signOn.AcceptButton).PerformClick));
                        }
                    };
                    answer.Start();
                    ValviVik.CribMaster.UI.Commands.Dispatcher.ExecuteCommand("SignOnNewUser", main);
                }
            }

            /// <summary>Starts the client, signs the employee on, selects the System page and gives its item of that caption to the check.</summary>
            private static string OnSystemPage(string id, string password, string caption, Func<ToolStrip, ToolStripDropDownItem, string> check)
            {
                Exception error = null;
                var ui = new Thread(() => { try { typeof(RibbonFormAlt1).Assembly.EntryPoint.Invoke(null, null); } catch (Exception ex) { error = ex; } });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();

                // answers the licence notices and Sign On until the employee is signed on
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
                                login.UserID = id;
                                login.Passwd = password;
                                signOn.BeginInvoke(new Action(((Button)signOn.AcceptButton).PerformClick));
                                return false;
                            }
                            return Application.OpenForms.Count == 1 && WxSystem.UserManager.CurrentUser != null && WxSystem.UserManager.CurrentUser.ID == id;
                        })))
                            main = f;
                    }
                    catch (InvalidOperationException) { }
                    Thread.Sleep(100);
                }
                try
                {
                    Assert.True(main != null, "the client did not sign " + id + " on: " + error);
                    return (string)main.Invoke(new Func<string>(() =>
                    {
                        try
                        {
                            var strip = main.Controls.Cast<Control>().SelectMany(Descendants).OfType<ToolStrip>().First(s => s.Items.Cast<ToolStripItem>().Any(i => i.Text == caption));
                            ((TabControl)strip.Parent.Parent).SelectedTab = (TabPage)strip.Parent;
                            return check(strip, (ToolStripDropDownItem)strip.Items.Cast<ToolStripItem>().Single(i => i.Text == caption));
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
