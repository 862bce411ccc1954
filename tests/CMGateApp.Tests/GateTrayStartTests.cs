using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CMGateApp;
using Xunit;

namespace CMGateApp.Tests
{
    /// <summary>The gate tray program's start and data source (needs a display: xvfb-run -a, and unixODBC). Expects no CMGateService installed on this machine.</summary>
    public class GateTrayStartTests
    {
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>The first open form that is not of the given types; 20 s at most.</summary>
        static Form WaitForFormOtherThan(Thread ui, params Type[] not)
        {
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed < TimeSpan.FromSeconds(20) && ui.IsAlive)
            {
                try
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !not.Contains(f.GetType()) && f.IsHandleCreated && f.Visible);
                    if (form != null)
                        return form;
                }
                catch (InvalidOperationException) { }
                Thread.Sleep(100);
            }
            throw new TimeoutException("no window showed");
        }

        [Fact]
        public void The_tray_starts_asks_to_install_the_missing_service_lists_the_ODBC_sources_and_exits_from_its_menu()
        {
            string odbcIni = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(odbcIni, "[GateTestDSN]\nDriver = SQLite3\nDatabase = /tmp/gate.db\n");
            Environment.SetEnvironmentVariable("ODBCINI", odbcIni);
            Exception error = null;
            var ui = new Thread(() => { try { typeof(CMGateTray).Assembly.EntryPoint.Invoke(null, null); } catch (Exception ex) { error = ex; } });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            // The first status check, in the tray's constructor, finds the service missing and asks.
            Form question = WaitForFormOtherThan(ui, typeof(CMGateTray));
            Assert.Equal("Install CribMaster MGate Service?", question.Text);
            question.Invoke(new Action(() => question.DialogResult = DialogResult.No));

            var clock = Stopwatch.StartNew();
            CMGateTray tray = null;
            while (tray == null && clock.Elapsed < TimeSpan.FromSeconds(20))
            {
                tray = Application.OpenForms.OfType<CMGateTray>().FirstOrDefault(f => f.IsHandleCreated);
                Thread.Sleep(100);
            }
            Assert.NotNull(tray);
            tray.Invoke(new Action(() =>
            {
                var icon = Field<NotifyIcon>(tray, "trayIcon");
                Assert.True(icon.Visible);
                Assert.Equal("CribMaster MGate Service is not installed", icon.Text);
                var menu = Field<ContextMenu>(tray, "trayMenu");
                Assert.Same(menu, icon.ContextMenu);
                Assert.False(menu.MenuItems[0].Enabled);
                // Configure Data Source opens the data source dialog (modal: clicked after this returns).
                tray.BeginInvoke(new Action(() => menu.MenuItems[1].PerformClick()));
            }));

            // The dialog lists the DSNs of the odbc.ini that ODBCINI names; Cancel leaves the tray running.
            Form dialog = WaitForFormOtherThan(ui, typeof(CMGateTray));
            Assert.IsType<ValviVik.CribMaster.UI.FormDataSource>(dialog);
            // (Mono may show the dialog before its Load has filled the list)
            var sources = Field<DevExpress.XtraEditors.ComboBoxEdit>(dialog, "comboBoxSources");
            string[] names = new string[0];
            for (int i = 0; i < 100 && names.Length == 0; i++, Thread.Sleep(100))
                names = (string[])dialog.Invoke(new Func<string[]>(() => sources.Properties.Items.Cast<object>().Select(o => o.ToString()).ToArray()));
            Assert.Contains("GateTestDSN", names);
            dialog.Invoke(new Action(() => dialog.DialogResult = DialogResult.Cancel));
            for (int i = 0; i < 100 && !dialog.IsDisposed; i++)
                Thread.Sleep(100);
            tray.Invoke(new Action(() =>
            {
                Assert.True(dialog.IsDisposed);
                // Exit: with no service running the tray closes without asking.
                Field<ContextMenu>(tray, "trayMenu").MenuItems[2].PerformClick();
            }));
            Assert.True(ui.Join(TimeSpan.FromSeconds(20)));
            Assert.Null(error);
            System.IO.File.Delete(odbcIni);
        }

        [Fact]
        public void A_failed_service_start_with_a_long_message_shows_in_the_tooltip()
        {
            // Installed, but mono-service cannot be found: the start fails with a long message.
            string record = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CribMaster", "CMGateService.service");
            string path = Environment.GetEnvironmentVariable("PATH");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(record));
            System.IO.File.WriteAllText(record, "/nonexistent/MGateService.exe");
            Environment.SetEnvironmentVariable("PATH", System.IO.Path.GetTempPath());
            string text = null;
            Exception error = null;
            var ui = new Thread(() =>
            {
                try { using (var tray = new CMGateTray()) text = Field<NotifyIcon>(tray, "trayIcon").Text; }
                catch (Exception ex) { error = ex; }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            Environment.SetEnvironmentVariable("PATH", path);
            System.IO.File.Delete(record);
            Assert.Null(error);
            Assert.Equal(63, text.Length);
        }
    }
}
