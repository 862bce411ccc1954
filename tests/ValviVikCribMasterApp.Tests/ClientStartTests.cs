using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValviVik.CribMaster.App;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Forms;
using Xunit;

namespace ValviVikCribMasterApp.Tests
{
    /// <summary>The client's start (needs a display: xvfb-run -a).</summary>
    public class ClientStartTests
    {
        static Thread ui;
        static Exception error;

        /// <summary>The first open form of the type once the check, run on its UI thread, holds; while the program runs, 20 s at most.</summary>
        static T WaitForForm<T>(Func<T, bool> ready) where T : Form
        {
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed < TimeSpan.FromSeconds(20) && ui.IsAlive)
            {
                try
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                    if (form != null && form.IsHandleCreated && (bool)form.Invoke(new Func<bool>(() => ready(form))))
                        return form;
                }
                catch (InvalidOperationException) { }
                Thread.Sleep(100);
            }
            throw new TimeoutException(typeof(T).Name + " did not show: " + error + " " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'")));
        }

        /// <summary>The licence notice of a check refused without a reason says so, with its buttons in view.</summary>
        [Fact]
        public void The_licence_notice_shows_its_message_and_buttons()
        {
            using (var notice = new LicenseNotificationForm(string.Empty))
            {
                notice.Show();
                Application.DoEvents();
                var message = notice.Controls.OfType<Label>().Single();
                Assert.False(string.IsNullOrEmpty(message.Text));
                var buttons = new[] { (Button)notice.AcceptButton, (Button)notice.CancelButton };
                foreach (Control c in buttons.Concat(new Control[] { message }))
                    Assert.True(notice.ClientRectangle.Contains(notice.RectangleToClient(c.RectangleToScreen(c.ClientRectangle))), c.Text);
            }
        }

        /// <summary>The splash, closed while the start's licence notice is open (a modal box), goes at the end of its fade.</summary>
        [Fact]
        public void The_splash_closed_under_the_licence_notice_goes()
        {
            Splash.ShowSplashScreen();
            using (var notice = new LicenseNotificationForm(string.Empty))
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                int ticks = 0;
                timer.Tick += (s, e) =>
                {
                    if (ticks++ == 0) Splash.CloseSplashScreen();
                    else if (ticks == 10) notice.Close();
                };
                notice.Shown += (s, e) => timer.Start();
                notice.ShowDialog();
            }
            Application.DoEvents();
            Assert.Empty(Application.OpenForms.OfType<Splash>());
        }

        [Fact]
        public void The_client_opens_its_ribbon_window_on_the_data_source()
        {
            TestDatabase.EnsureCreated();
            ui = new Thread(() => { try { typeof(RibbonFormAlt1).Assembly.EntryPoint.Invoke(null, null); } catch (Exception ex) { error = ex; } });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            // The licence stand-in refuses, so the check at log-on shows its notice, which the user cancels; the
            // deferred sign-on asks for an employee ID and password: a wrong password is refused, the right one
            // signs the employee on (the check at that log-on refuses too) and the client goes on, the splash gone.
            int refusals = 0, tries = 0;
            var main = WaitForForm<RibbonFormAlt1>(f =>
            {
                var notice = Application.OpenForms.OfType<LicenseNotificationForm>().FirstOrDefault();
                if (notice != null) { refusals++; notice.BeginInvoke(new Action(notice.CancelButton.PerformClick)); return false; }
                var signOn = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == "Sign On");
                var refused = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm"); // "Invalid employee ID or password."
                if (refused != null) { refused.DialogResult = DialogResult.OK; refused.Close(); return false; }
                if (signOn != null)
                {
                    var login = signOn.Controls.OfType<ValviVik.CribMaster.UI.Controls.UserLoginControl>().Single();
                    login.UserID = "E52";
                    login.Passwd = tries++ == 0 ? "wrong" : "secret";
                    signOn.BeginInvoke(new Action(((Button)signOn.AcceptButton).PerformClick));
                    return false;
                }
                return refusals == 2 && f.Visible && Application.OpenForms.Count == 1;
            });
            Assert.Equal(2, tries);
            Assert.Equal("E52", (string)main.Invoke(new Func<string>(() => ValviVik.CribMaster.UI.WxSystem.UserManager.CurrentUser.ID)));
            main.BeginInvoke(new Action(Application.Exit));
            Assert.True(ui.Join(TimeSpan.FromSeconds(30)));
            Assert.Null(error);
        }
    }
}
