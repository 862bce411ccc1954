using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValviVik.CribMaster.App;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Forms;
using Xunit;

namespace ValviVikCribMasterApp.Tests
{
    /// <summary>Report schedules in the client (needs a display: xvfb-run -a).</summary>
    public class DesktopCommandsTests
    {
        /// <summary>
        /// A new user signs on to the client and runs Print Approved POs: its page opens with the PO list, and the
        /// report schedule it makes (ReportSchedule1, a ReportSchedule.Create as a report page's Schedule makes) is the
        /// signed-on employee's.
        /// </summary>
        [Fact]
        public void Print_Approved_POs_opens_its_page_with_a_schedule_for_the_signed_on_employee()
        {
            // the client runs in a domain of its own: what its window hooks on the user manager outlives the window
            AppDomain domain = AppDomain.CreateDomain("client", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                string employee = ((Client)domain.CreateInstanceAndUnwrap(typeof(Client).Assembly.FullName, typeof(Client).FullName)).SignOnAndMakeASchedule();
                Assert.Equal("E52", employee);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public class Client : MarshalByRefObject
        {
            public string SignOnAndMakeASchedule()
            {
                TestDatabase.EnsureCreated();
                Exception error = null;
                var ui = new Thread(() => { try { typeof(RibbonFormAlt1).Assembly.EntryPoint.Invoke(null, null); } catch (Exception ex) { error = ex; } });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();

                // answers the licence notices and Sign On (as E52) until the employee is signed on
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
                                login.UserID = "E52";
                                login.Passwd = "secret";
                                signOn.BeginInvoke(new Action(((Button)signOn.AcceptButton).PerformClick));
                                return false;
                            }
                            return Application.OpenForms.Count == 1 && WxSystem.UserManager.CurrentUser != null && WxSystem.UserManager.CurrentUser.ID == "E52";
                        })))
                            main = f;
                    }
                    catch (InvalidOperationException) { }
                    Thread.Sleep(100);
                }
                string employee;
                try
                {
                    Assert.True(main != null, "the client did not sign E52 on: " + error);
                    // a failure is told by its message: the schedule in a data portal exception would not cross back to the test's domain
                    employee = (string)main.Invoke(new Func<string>(() =>
                    {
                        try
                        {
                            ValviVik.CribMaster.UI.Commands.Dispatcher.CommandTable["PrintApprovedPOs"].Invoke(main, null);
                            var page = main.MdiChildren.Single(f => f.Text == "Approved POs").Controls.OfType<RangerButtonsControl>().Single();
                            Func<Control, bool> holdsPOs = null;
                            holdsPOs = c => c is RptPOControl || c.Controls.Cast<Control>().Any(holdsPOs);
                            Assert.True(holdsPOs(page));
                            return page.ReportSchedule1.EmployeeID;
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
                Assert.Null(error);
                return employee;
            }
        }
    }
}
