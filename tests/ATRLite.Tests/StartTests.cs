using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using Xunit;

namespace ATRLite.Tests
{
    /// <summary>The kiosk starts through its own Main, on a UI thread of its own, under Xvfb.</summary>
    public class StartTests
    {
        [Fact]
        public void MainStartsTheKioskShellAsksForItsOptionsAndExitsWhenClosed()
        {
            string folder = Path.Combine(Path.GetTempPath(), "atrlite-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder + Path.DirectorySeparatorChar);
            Exception failure = null;
            var ui = new Thread(() =>
            {
                try { typeof(MainForm).Assembly.EntryPoint.Invoke(null, null); }
                catch (Exception e) { failure = e; }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            Form form = null;
            for (int i = 0; i < 300 && ui.IsAlive && (form == null || !form.IsHandleCreated || !form.Visible); i++)
            {
                Thread.Sleep(100);
                form = UIController.Global.MainForm;
            }
            Assert.Null(failure);
            Assert.IsType<MainForm>(form);
            Assert.True(form.Visible);

            // Main made the settings and the local database and built the shell; a kiosk with no crib
            // set asks for its options before its machines initialize.
            object active = null;
            for (int i = 0; i < 100 && !(active is OptionsScreen) && ui.IsAlive; i++)
            {
                Thread.Sleep(100);
                active = form.Invoke(new Func<Control>(() => ((IActiveScreen)form).ActiveScreen));
            }
            Assert.IsType<OptionsScreen>(active);
            // the kiosk fills the screen, and the screen it shows fills most of the kiosk
            form.Invoke(new Action(() =>
            {
                Assert.Equal(Screen.PrimaryScreen.Bounds, form.Bounds);
                Assert.True(((Control)active).Width > form.Width / 2 && ((Control)active).Height > form.Height / 2, ((Control)active).Size.ToString());
            }));

            form.Invoke(new Action(form.Close));
            Assert.True(ui.Join(20000), "Main did not return after its form closed");
            Assert.Null(failure);
            Assert.True(File.Exists(Path.Combine(folder, "atrlite-tests.db")));
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }
}
