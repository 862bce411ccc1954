/*
 * Starts the tray application unless another instance already holds the named mutex, in which case
 * it shows a message and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace CMGateApp
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool isCreatedNew;
            Mutex mutex = new Mutex(true, "MGateAppMainThread", out isCreatedNew);
            if (!isCreatedNew)
            {
                MessageBox.Show("MGateApplication is already running...");
            }
            else
            {
                Application.Run(new CMGateTray());
            }
            // Keeps the mutex reachable until Run returns so it is not collected and released
            // while the app runs.
            GC.KeepAlive(mutex);
        }
    }
}
