/*
 * Refreshes a Diagnostics folder beside the executable from the configured program update
 * location, opens the folder in the shell and then asks the application to exit. The download step
 * runs only when an update URL is configured. The open and exit steps run only when the folder
 * exists after that, and otherwise an error message is raised.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CommonResources;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// Responsible for updating and opening the diagnostic utilities folder, then shutting
    /// down the application
    /// </summary>
    public static class DiagnosticUtilitiesMgr
    {
        private static readonly string DiagFolder = "Diagnostics";
        /// <summary>
        /// Opens the ATR Diagnostics Utilities folder
        /// </summary>
        public static void OpenUtilities()
        {
            string appDirectory = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            string diagPath = System.IO.Path.Combine(appDirectory, DiagFolder);

            if (!string.IsNullOrEmpty(VelneTor.SyncSettings.Default.ProgramUpdateURL))
            {
                // Builds the remote folder address from the update URL with exactly one slash
                // before the folder name and a trailing slash after it, so "base" and "base/" both
                // become "base/Diagnostics/".
                StringBuilder builder = new StringBuilder(VelneTor.SyncSettings.Default.ProgramUpdateURL);
                if (!VelneTor.SyncSettings.Default.ProgramUpdateURL.EndsWith("/"))
                    builder.Append("/");
                builder.Append(DiagFolder);
                builder.Append("/");
                
                VelneTor.ApplicationSync updater = new VelneTor.ApplicationSync();
                if (updater.UpdateAvailable(builder.ToString(), diagPath, diagPath))
                {
                    ATRLiteManager.Global.OnActionMessage(ATRMessage.Downloading_Application_Updates);
                    updater.FetchUpdate(builder.ToString(), diagPath, diagPath);
                    // Clears the downloading message once the fetch has returned.
                    ATRLiteManager.Global.OnActionMessage(string.Empty);
                }
            }

            if (System.IO.Directory.Exists(diagPath))
            {
                System.Diagnostics.Process.Start(diagPath);

                // Shut down application. 
                System.ComponentModel.CancelEventArgs cancelArgs = new System.ComponentModel.CancelEventArgs();

                // Termination cancelled by an event handler.
                Application.Exit(cancelArgs);
                // Application.Exit lets closing handlers set Cancel; when one does, the
                // application keeps running and the caller gets an exception instead of a normal
                // return.
                if (cancelArgs.Cancel) { throw new Exception("Application termination cancelled"); }
            }
            else
            {
                ATRLiteManager.Global.OnErrorMessage(ATRMessage.Diagnostics_folder_nonexist);
            }
        }
    }
}
