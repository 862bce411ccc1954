using System;
using System.Threading;
using System.Windows.Forms;

using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.UI.Util;
using ExceptionHelper = ValviVik.CribMaster.UI.Util.ExceptionHelper;

using log4net;
using log4net.Config;
using DevExpress.UserSkins;
using ValviVik.CribMaster.BOL;
using DevExpress.Utils;
using ValviVik.CribMaster.UI.Commands;

namespace ValviVik.CribMaster.App
{
	internal static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Add the event handler for handling UI thread exceptions to the event.
            try
            {
                OfficeSkins.Register();
                BonusSkins.Register();
                // CatchException routes UI-thread exceptions to ThreadException instead of
                // crashing; it must be set before any form or control is created.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += new ThreadExceptionEventHandler(Form1_UIThreadException);
                // Registered before the main app runs so F1 is intercepted for every window in
                // this thread.
                Application.AddMessageFilter(new HelpIMessageFilter());

				// Add the event handler for handling non-UI thread exceptions to the event. 
				AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                // Enables Skins/looks of XP
				Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

				// allow certain types to be over-riden for serialization
				DeserializationSettings.EnableSafeDeserialization();

				// Everything from here on runs inside Main's try, so only exceptions escaping the
				// message loop reach the MessageBox below.
				AppToRun f = new AppToRun();

				// Run application
				f.RunApplication();
			}
			catch (Exception exc)
			{
                MessageBox.Show(exc.Message);
			}

		}

        

		#region Exceptions
		/// <summary>
		/// Handle the UI exceptions by showing a dialog box, and asking the user whether
		/// or not they wish to abort execution.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="t"></param>
		private static void Form1_UIThreadException(object sender, ThreadExceptionEventArgs t)
		{
			// Scheduler-service role gets no dialog, logging or exit here; the exception is simply
			// swallowed.
			if (ContextHelper.ApplicationRole != ContextHelper.ApplicationRoleType.SchedulerService)
			{
				{
                    WxException.LogException(t.Exception);

					// Cancel is the fallback, so a dialog that fails without returning never
					// triggers the Abort path below.
					DialogResult result = DialogResult.Cancel;
					try
					{
                        string apptitle = "Error - " + t.Exception.GetType().ToString() ;
						result = ShowThreadExceptionDialog(apptitle, t.Exception);
					}
					catch
					{
						// If the friendly dialog itself throws, show a bare message and always
						// exit, whichever button is pressed.
						try
						{
                            Splash.CloseSplashScreen(true);
                            MessageBox.Show("Fatal Windows Forms Error", "Fatal Windows Forms Error",
                                MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
						}
						finally
						{
							ExitApplication();
						}
					}

					// Exits the program when the user clicks Abort.
					if (result == DialogResult.Abort)
					{
						ExitApplication();
					}
				}
			}
		}

		/// <summary>
		/// Handle the non-UI exceptions by showing a dialog box, and asking the user whether
		/// or not they wish to abort execution.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// When terminating, the runtime ends the process after this handler, so show the raw
			// details first in case the dialog below cannot run.
			if (e.IsTerminating) 
            {
                MessageBox.Show(e.ExceptionObject.ToString());
			}

			DialogResult result = DialogResult.Cancel;
			try
			{
                string title = "Error Notification" + e.ExceptionObject.GetType().ToString();
                // Cast assumes ExceptionObject is an Exception; a non-Exception throw makes it
                // fail and falls into the fatal path.
                result = ShowThreadExceptionDialog(title, (Exception)e.ExceptionObject);
			}
			catch
			{
				try
				{
                    Splash.CloseSplashScreen(true);
                    MessageBox.Show("Fatal Windows Forms Error", "Fatal Windows Forms Error",
						MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
				}
				finally
				{
					ExitApplication();
				}
			}

			// Exits the program when the user clicks Abort.
			if (result == DialogResult.Abort)
			{
				ExitApplication();
			}
		}

		/// <summary>
		/// Exit the application
		/// </summary>
		private static void ExitApplication()
		{
            try
            {
                // Application.Exit closes forms and ends the message loop; Environment.Exit is the
                // fallback if that throws.
                Application.Exit();	
            }

            catch (Exception )
            {
                try
                {
                    System.Environment.Exit(0);
                }
                catch (Exception )
                {
                }
            }

		}

		/// <summary>
		///  The user interface is failing.
		///  Display a dialog so the user can choose whether to quit.
		/// </summary>
		/// <param name="title"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		private static DialogResult ShowThreadExceptionDialog(string title, Exception e)
		{
            // Close the splash first so it cannot cover or sit above the modal dialog.
            Splash.CloseSplashScreen(true);
			// Restart-required exceptions skip logging and get the restart prompt instead of the
			// error dialog.
			if (e is ApplicationRestartRequiredException)
            {
                return ExceptionHelper.DoRestartRequired(e);
            }
            else
            {
                // Log the exception
                ValviVik.CribMaster.Util.WxException.LogException(e);
                return ExceptionHelper.ShowFriendlyException(e, title);
            }
		}
		#endregion
	}

    public class HelpIMessageFilter : IMessageFilter
    {

        bool System.Windows.Forms.IMessageFilter.PreFilterMessage(ref Message message)
        {
            // 256 is WM_KEYDOWN (0x0100).
            const int WM_KEYDOWN = 256;
            // F1 
            if (message.Msg == WM_KEYDOWN && (int)message.WParam == (int)Keys.F1)
            {
                // get focused control
                Control control = Control.FromHandle(message.HWnd);
                // Handle not owned by a WinForms control in this thread; let the key pass on.
                if (control == null)
                {
                    return false;
                }
                // Walk to the top-level control so help targets the whole form, not the focused
                // child.
                while (control.Parent != null)
                {
                    control = control.Parent;
                }
                // This top-level form keeps its own F1 handling; the message is not consumed.
                if (control.Name == "RibbonFormAlt1")
                {
                    return false;
                }

                FormCollection openedforms = Application.OpenForms;
                foreach (Form f in openedforms)
                {
                    if (f.Handle == control.Handle)
                    {
                        Dispatcher.ExecuteCommand("CribMasterHelp", f);

                        // Returning true consumes the key so the control never sees F1.
                        return true;
                    }
                }
            }
            return false;
        }
    }

}
