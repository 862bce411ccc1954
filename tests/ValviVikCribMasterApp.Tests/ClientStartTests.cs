using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValviVik.CribMaster.App;
using ValviVik.CribMaster.UI.Forms;
using Xunit;

namespace ValviVikCribMasterApp.Tests
{
    /// <summary>J052 start (needs a display: xvfb-run -a).</summary>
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

        [Fact]
        public void The_client_opens_its_ribbon_window_on_the_data_source()
        {
            TestDatabase.EnsureCreated();
            ui = new Thread(() => { try { typeof(RibbonFormAlt1).Assembly.EntryPoint.Invoke(null, null); } catch (Exception ex) { error = ex; } });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            // The licence stand-in refuses, so the check at log-on and again at the deferred sign-on command shows
            // its notice; the user cancels each and the client goes on, the splash gone.
            int refusals = 0;
            var main = WaitForForm<RibbonFormAlt1>(f =>
            {
                var notice = Application.OpenForms.OfType<LicenseNotificationForm>().FirstOrDefault();
                if (notice != null) { refusals++; notice.CancelButton.PerformClick(); }
                return notice == null && refusals == 2 && f.Visible && Application.OpenForms.Count == 1;
            });
            main.BeginInvoke(new Action(Application.Exit));
            Assert.True(ui.Join(TimeSpan.FromSeconds(30)));
            Assert.Null(error);
        }
    }
}
