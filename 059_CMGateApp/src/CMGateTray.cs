/*
 * Runs as a hidden Windows Forms form whose only visible part is a notification-area icon that
 * watches the CribMaster MGate service. The constructor builds a three-item context menu and the
 * tray icon, runs one status check at once, then starts a timer that repeats the check every five
 * seconds. Each check looks for a running service process, or else asks ServiceInstaller about
 * CMGateService, offering to install it or trying to start it. It then sets the icon, the tooltip
 * and whether the first menu item is enabled.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using ValviVik.CribMaster.UI;

namespace CMGateApp
{
    public class CMGateTray : System.Windows.Forms.Form
    {
        private NotifyIcon trayIcon;
        private ContextMenu trayMenu;
        private Timer statusTimer;
        /// <summary>
        /// Set to true the first time the install prompt is shown, or when the service process is
        /// found running. The prompt therefore appears at most once per run, and later checks take
        /// the start branch instead.
        /// </summary>
        private bool AskedToInstall = false;
        private System.ComponentModel.IContainer components;

        public CMGateTray() {
            trayMenu = new ContextMenu();
            trayMenu.MenuItems.Add("Show Interface", new EventHandler(ShowInterface));
            trayMenu.MenuItems.Add("Configure Data Source", new EventHandler(ConfigDataSource));
            trayMenu.MenuItems.Add("Exit", new EventHandler(OnExit));
        
            trayIcon        = new NotifyIcon();
            // Must come after trayIcon and trayMenu are created, because the check sets the icon
            // and tooltip and indexes the menu; it also gives the icon an image before it is made
            // visible.
            CheckServiceStatus();
            trayIcon.Visible = true;

            statusTimer          = new Timer();
            statusTimer.Enabled  = true;
            // 5000 ms, so the icon state and any automatic start attempt are at most about five
            // seconds behind the service.
            statusTimer.Interval = 5000;
            statusTimer.Tick    += new EventHandler(statusTimer_Tick);
            statusTimer.Start();
        }

        /// <summary>
        /// Called every 5 seconds, this checks the status of the CM Service, perhaps starts it, then updates the tray icon accordingly
        /// </summary>
		private void CheckServiceStatus() {
			// Either process name counts as running. If enumeration throws, the flag stays false
			// and the service manager queries below decide the state.
			var processRunning = false;
			try {
				var debugprocesses = Process.GetProcessesByName("MGateService");
				var releaseProcesses = Process.GetProcessesByName("MGateService.vshost");
				processRunning = debugprocesses.Length > 0 || releaseProcesses.Length > 0;
			} catch (Exception) {
				/* no-op */
			}

			if (!processRunning) {
				// Do we need to install the service
				if (!ServiceInstaller.ServiceIsInstalled("CMGateService") && !AskedToInstall) {
					trayIcon.Icon = Properties.Resources.GateBad;
					trayIcon.Text = "CribMaster MGate Service is not installed";
					AskedToInstall = true;
					if (MessageBox.Show("CribMaster MGate Service is not installed.\nWould you like to install it now?", "Install CribMaster MGate Service?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
						InstallService();
					} else {
						// Declining the install disables "Show Interface", which is menu item 0.
						trayMenu.MenuItems[0].Enabled = false;
					}
				} else {
					// Try to start the service if its there
					if (ServiceInstaller.GetServiceStatus("CMGateService") != ServiceState.Running) {
						try {
							ServiceInstaller.StartService("CMGateService");
							// The bad icon is set even after a successful start request; the
							// Running check below replaces it as soon as the service reports
							// Running.
							trayIcon.Icon = Properties.Resources.GateBad;
							trayIcon.Text = "CribMaster MGate Service is not running";
							trayMenu.MenuItems[0].Enabled = false;
						} catch (Exception ex) {
							trayIcon.Icon = Properties.Resources.GateBad;
							// NotifyIcon tooltip text is limited to 63 characters, so longer
							// messages are cut, e.g. a 100-character message keeps its first 63.
							trayIcon.Text = ex.Message.Length > 63 ? ex.Message.Substring(0, 63) : ex.Message;
							trayMenu.MenuItems[0].Enabled = false;
						}
					}

					// Update the tray icon accordingly
					if (ServiceInstaller.GetServiceStatus("CMGateService") ==  ServiceState.Running) {
						trayIcon.Icon = Properties.Resources.GateLocked;
						trayIcon.Text = "CribMaster MGate service running...";
						trayMenu.MenuItems[0].Enabled = true;
					}
				}
			} else {
				trayIcon.Icon = Properties.Resources.GateLocked;
				trayIcon.Text = "CribMaster MGate service running...";
				trayMenu.MenuItems[0].Enabled = true;
				AskedToInstall = true; // no need to ask now, since it's running!
			}

			// Reassigned on every check; it is always the same menu instance.
			trayIcon.ContextMenu = trayMenu;
		}

        private void statusTimer_Tick(object sender, EventArgs e)
        {
            CheckServiceStatus();
        }

        /// <summary>
        /// Try to install the service, and report a failure to the user
        /// </summary>
        private void InstallService()
        {
            // The executable path is built from the process working directory, so the installed
            // service points wherever that directory is at the time of the call.
            try
            {
                // Attempt to install the service
                ServiceInstaller.InstallAndStart("CMGateService", "CribMaster MGate Service", Path.Combine(Directory.GetCurrentDirectory(), "MGateService.exe"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("CribMaster MGate Service installation failed:\n{0}", ex.Message), "Service Installation Failed...");
            }
        }
        
        /// <summary>
        /// Exiting closes only this tray application; the service is not stopped, so the user is
        /// asked to confirm only when it is running.
        /// </summary>
        private void OnExit(object sender, EventArgs e)
        {
            // Allow them to leave the service running if its running accidently
            if (ServiceInstaller.GetServiceStatus("CMGateService") == ServiceState.Running)
            {
                if (MessageBox.Show("This will close the CribMaster MGate interface, however, the CribMaster MGate service will remain running.\nDo you want to close the CribMaster MGate Inerface?",
                "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    Application.Exit();
            }
            else
            {
                Application.Exit();
            }
        }

        private void ShowInterface(object sender, EventArgs e)
        {
            // The name lookup keeps at most one main form open at a time.
            if (Application.OpenForms["CMGateMainForm"] == null)
                new CMGateMainForm().Show();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Hiding the form on load leaves only the tray icon visible.
            Visible = false; // Hide form window.
            ShowInTaskbar = false; // Remove from taskbar.

            base.OnLoad(e);
        }

        protected override void Dispose(bool IsDisposing)
        {
            // Disposing the NotifyIcon removes the icon from the notification area when the form
            // goes away.
            if (IsDisposing)
                trayIcon.Dispose();
            
            base.Dispose(IsDisposing);
        }

        private void ConfigDataSource(object sender, EventArgs e)
        {
            using (var dlg = new FormDataSource())
            {
                // Points the dialog at the service's configuration file rather than this
                // application's.
                dlg.AlternativeConfigurationFile = "MGateService.exe.config"; 
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    MessageBox.Show("CribMaster MGate will now be restarted", "CribMaster MGate Service Restarting", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Only stops the service; the next timer tick finds it not running and starts
                    // it, which completes the restart.
                    ServiceInstaller.StopService("CMGateService");
                    if (Application.OpenForms["CMGateMainForm"] != null)
                    {
                        // Close this window to ensure that is not in a weird state
                        Application.OpenForms["CMGateMainForm"].Close();
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();            
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "CMGateTray";
        }
    }
}
