/*
 * Starts the remote client's main window with skinned forms and routes every unhandled exception
 * through one of two handlers. Main registers the skins and the handlers before Application.Run,
 * because the exception mode must be set before any window exists. UI-thread exceptions are logged
 * and shown in a dialog that can end the process on Abort, while exceptions from other threads are
 * logged and written to the Windows Application event log. Both handlers fall back to a plain
 * message box and ExitApplication if their own reporting fails.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Skins;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;
using ExceptionHelper = ValviVik.CribMaster.UI.Util.ExceptionHelper;

namespace CribMaster.Remote {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            DevExpress.UserSkins.OfficeSkins.Register();
            SkinManager.EnableFormSkins();

            // CatchException sends UI-thread exceptions to ThreadException instead of ending the
            // process; this call throws if made after a window has been created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Form1_UIThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The UI exception handler reads this role and stays silent only for the document
            // manager role.
            ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.ValvivikAdministrator;
            
            Application.Run(new MDIForm());
        }
        /// <summary>
        /// Handle UI Thread Exception
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="t"></param>
        static void Form1_UIThreadException(object sender, ThreadExceptionEventArgs t) {
            // For the document manager role the exception is swallowed with no log and no dialog.
            if (ContextHelper.ApplicationRole != ContextHelper.ApplicationRoleType.DocumentManager) {
                WxException.LogException(t.Exception);
                // Cancel is the default, so only an explicit Abort from the dialog ends the
                // application.
                DialogResult result = DialogResult.Cancel;

                try {
                    var type = t.Exception.GetType();
                    result = ShowThreadExceptionDialog("Error - " + type, t.Exception);
                }
                catch {
                    try {
                        Splash.CloseSplashScreen(true);
                        MessageBox.Show(@"Fatal Windows Forms Error", @"Fatal Windows Forms Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
                    }
                    finally {
                        ExitApplication();
                    }
                }

                // Exits the program when the user clicks Abort.
                if (result == DialogResult.Abort)
                    ExitApplication();
            }
        }

        /// <summary>
        /// Handle other Exceptions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            try {
                var ex = (Exception)e.ExceptionObject;
                WxException.LogException(ex);

                const string errorMsg = "An application error occurred. Please contact the adminstrator " +
                    "with the following information:\n\n";

                // Creating an event source can throw without sufficient rights; any such failure
                // falls through to the catch below.
                if (!EventLog.SourceExists("ThreadException"))
                {
                    EventLog.CreateEventSource("ThreadException", "Application");
                }

                // Create an EventLog instance and assign its source.
                var log = new EventLog { Source = "ThreadException" };

                // Write an informational entry to the event log.
                log.WriteEntry(errorMsg + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
            }
            catch (Exception exc) {
                try {
                    Splash.CloseSplashScreen(true);
                    MessageBox.Show(@"Fatal Non-UI Error. Could not write the error to the event log. Reason: "
                        + exc.Message, @"Fatal Non-UI Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally {
                    ExitApplication();
                }
            }
        }

        /// <summary>
        /// Exits the application
        /// </summary>
        private static void ExitApplication() {
            // Application.Exit is tried first; if it throws, Environment.Exit is the fallback, and
            // any error there is ignored so exiting never raises a new exception.
            try {
                Application.Exit();
            }
            catch (Exception) {
                try {
                    Environment.Exit(0);
                }
                catch (Exception) {
                }
            }
        }

        /// <summary>
        /// Creates the final screen displayed to the user when a unhandled exception occurs.
        /// </summary>
        /// <param name="title">Title of the exception window.</param>
        /// <param name="e">Exception information</param>
        private static DialogResult ShowThreadExceptionDialog(string title, Exception e) {
            // The splash screen is closed first, so the error or restart dialog is not left behind
            // it.
            Splash.CloseSplashScreen(true);
            // Restart-required exceptions get the restart prompt and are not logged again here.
            if (e is ApplicationRestartRequiredException)
                return ExceptionHelper.DoRestartRequired(e);

            WxException.LogException(e);
            return ExceptionHelper.ShowFriendlyException(e, title);
        }
    }
}
