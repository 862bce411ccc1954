using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CribMaster.Remote;
using ValviVik.CribMaster.UI.Forms;
using Xunit;

namespace CribMasterRemote.Tests
{
    /// <summary>The remote station's start (needs a display: xvfb-run -a).</summary>
    public class RemoteStartTests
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
        public void The_station_opens_on_its_issue_screen_behind_the_licence_check()
        {
            TestDatabase.EnsureCreated();
            ui = new Thread(() => { try { typeof(MDIForm).Assembly.EntryPoint.Invoke(null, null); } catch (Exception ex) { error = ex; } });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            // The licence stand-in refuses: the station's load stops at the licence notice.
            var notice = WaitForForm<LicenseNotificationForm>(f => f.Visible);
            Assert.Contains(Application.OpenForms.OfType<MDIForm>(), f => f.Visible);
            notice.BeginInvoke(new Action(() => notice.DialogResult = DialogResult.Cancel));

            // Exit once the splash has faded out as well.
            var station = WaitForForm<MDIForm>(f => ValviVik.CribMaster.UI.Mdi.UIController.MdiMgr.Pages.Count == 1 && !Application.OpenForms.OfType<ValviVik.CribMaster.UI.Splash>().Any());
            Assert.Equal("Issue Items", station.Invoke(new Func<string>(() => ValviVik.CribMaster.UI.Mdi.UIController.MdiMgr.Pages[0].Text)));
            station.BeginInvoke(new Action(Application.Exit));
            Assert.True(ui.Join(TimeSpan.FromSeconds(30)));
            Assert.Null(error);
        }
    }
}
