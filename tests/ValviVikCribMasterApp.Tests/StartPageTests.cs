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
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.StartPageItems;
using Xunit;

// each test that starts the client runs it in this process: one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValviVikCribMasterApp.Tests
{
    /// <summary>The Show Start Page preference (needs a display: xvfb-run -a).</summary>
    public class StartPageTests
    {
        /// <summary>
        /// A new user signs on, ticks Show Start Page and signs off (the profile is saved); signing on again opens
        /// the start page. The licence stand-in refuses, so the notice of each check is cancelled and the start
        /// page's command is run behind its check.
        /// </summary>
        [Fact]
        public void Signing_on_with_Show_Start_Page_ticked_opens_the_start_page()
        {
            // the client runs in a domain of its own: what its window hooks on the user manager outlives the window
            AppDomain domain = AppDomain.CreateDomain("client", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                ((Client)domain.CreateInstanceAndUnwrap(typeof(Client).Assembly.FullName, typeof(Client).FullName)).SignOnTickSignOffSignOn();
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public class Client : MarshalByRefObject
        {
            public void SignOnTickSignOffSignOn()
            {
                TestDatabase.EnsureCreated();
                using (var connection = new SQLiteConnection(Cfg.GetConnectionSettings("Base").ConnectionString))
                {
                    connection.Open();
                    new SQLiteCommand("INSERT INTO EMPLOYEE (ID, Name, EmployeeAccessLevel, EmployeePassword) VALUES ('E34', 'Bo', 5, 'pw34')", connection).ExecuteNonQuery();
                }
                Exception error = null;
                var ui = new Thread(() => { try { typeof(RibbonFormAlt1).Assembly.EntryPoint.Invoke(null, null); } catch (Exception ex) { error = ex; } });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();

                // answers the licence notices and Sign On (as E34) until the check holds on the client's UI thread
                Func<Func<RibbonFormAlt1, bool>, RibbonFormAlt1> waitFor = ready =>
                {
                    var clock = Stopwatch.StartNew();
                    while (clock.Elapsed < TimeSpan.FromSeconds(20) && ui.IsAlive)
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
                                    login.UserID = "E34";
                                    login.Passwd = "pw34";
                                    signOn.BeginInvoke(new Action(((Button)signOn.AcceptButton).PerformClick));
                                    return false;
                                }
                                return Application.OpenForms.Cast<Form>().All(x => x == f || x.IsMdiChild) && ready(f);
                            })))
                                return f;
                        }
                        catch (InvalidOperationException) { }
                        Thread.Sleep(100);
                    }
                    throw new TimeoutException("the client did not get there: " + error + " " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'")) + " " + WxSystem.UserManager.CurrentUser);
                };
                Func<RibbonFormAlt1, bool> startPageOpen = f => f.MdiChildren.Any(c => Descendants(c).OfType<StartPageControl>().Any());

                var main = waitFor(f => WxSystem.UserManager.CurrentUser != null && WxSystem.UserManager.CurrentUser.ID == "E34");
                main.Invoke(new Action(() =>
                {
                    Assert.False(startPageOpen(main));
                    Dispatcher.CommandTable["StartPage"].RequiresLicense = false;
                    var showStartPage = (DevExpress.XtraBars.BarEditItem)typeof(RibbonFormAlt1).GetField("beiShowStartPage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                    showStartPage.EditValue = true; // Preferences -> Show Start Page ticked
                    Dispatcher.ExecuteCommand("SignOffUser", main);
                    Assert.Null(WxSystem.UserManager.CurrentUser);
                    main.BeginInvoke(new Action(() => Dispatcher.ExecuteCommand("SignOnNewUser", main)));
                }));
                try
                {
                    waitFor(f => WxSystem.UserManager.CurrentUser != null && startPageOpen(f));
                }
                finally
                {
                    main.BeginInvoke(new Action(Application.Exit));
                    Assert.True(ui.Join(TimeSpan.FromSeconds(30)));
                }
                Assert.Null(error);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }
    }
}
