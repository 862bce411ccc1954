/*
 * Starts the single-instance kiosk client and runs its main form. Main first claims a named system
 * mutex, waiting up to ten seconds for another instance to let go of it. It then sets the working
 * folder, hooks the exception and exit handlers, checks the local schema, syncs settings and fills
 * the skin, language and color lists in Settings before showing MainForm. Both exception handlers
 * and the schema check can ask for a restart, which Main carries out once Application.Run returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CCHandling;
using CommonResources;
using Csla.WORMapper;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Controls;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.MqttMessaging;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Localization;
using ValviVik.CribMaster.Util;

namespace ATRLite
{
	static class Program
	{
		/// <summary>
		/// System-wide name shared by every instance of the program; while any process holds a
		/// handle to it, a new instance sees mutexWasCreated as false.
		/// </summary>
		const string mutexName = "CMAdvantageMutex{7BB8B1AC-300D-42ad-8DC4-2F37B34912BC}";
		/// <summary>
		/// Longest time a new instance polls for the mutex before quitting without a message,
		/// checked every 250 ms.
		/// </summary>
		const double WaitSeconds = 10;

		/// <summary>
		/// Kept in a static field so the handle stays open for the whole run and no other instance
		/// can create the mutex meanwhile.
		/// </summary>
		static Mutex myMutex;

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			MainForm mainForm;

			// Only FileNotFoundException is caught here; it is logged and startup still goes on to
			// build the main form, while any other exception leaves Main.
			try
			{
				// Multiple instances are not allowed
				var mutexWasCreated = false;
				myMutex = new Mutex(false, mutexName, out mutexWasCreated);

				if (!mutexWasCreated)
				{
					var startTime = DateTime.Now;
					// A process that relaunches itself, after the schema check or in the finally
					// block, still holds the mutex for a moment, so the new instance waits here
					// rather than quitting at once.
					while (!mutexWasCreated)
					{
						Thread.Sleep(250);
						if (DateTime.Now.Subtract(startTime).TotalSeconds > WaitSeconds)
							return;

						// Our own handle must be closed before each retry, since an open handle
						// keeps the mutex alive and mutexWasCreated could never turn true.
						myMutex.Close();
						myMutex = new Mutex(false, mutexName, out mutexWasCreated);
					}
				}

                string path = Application.ExecutablePath;
                // Keeps the folder with its trailing separator, e.g. "C:\App\ATRLite.exe" becomes
                // "C:\App\", so relative paths resolve against the install folder.
                path = Path.GetDirectoryName(path) + Path.DirectorySeparatorChar;
                Directory.SetCurrentDirectory(path);

				// Standard startup stuff
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				// Exceptions on the UI thread go to Application_ThreadException instead of ending
				// the process.
				Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException, true);

				// Add the event handler for handling UI thread exceptions to the event.
				Application.ThreadException += Application_ThreadException;

				// Add event handler for application exit
				Application.ApplicationExit += Application_ApplicationExit;

				// Add the event handler for AppDomain exceptions
				AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

				ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.ATRollItem;
				// The suite's rules check the logged-in employee's permissions through it, as in 022 and 024.
				ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = ValviVik.CribMaster.BOL.WxUser.SecurityManager.Global;

				// Registers the suite data layer's mappings (database keys Base, CNS, WH) before any
				// suite call; without a Base connection the kiosk still runs disconnected.
				ValviVik.CribMaster.Data.GlobalSettings.GetSchemaCategory();

				DynamicDataPortal.Enable(true);

                AdminPrincipal.LoginCurrentWindowsUser();

				// Load the skins, available skins etc.
				BonusSkins.Register();

				DeserializationSettings.EnableSafeDeserialization();

				ATRLiteManager.Logger.InfoFormat("STARTING UP: CURRENT VERSION = {0}",
				                                 UIController.Global.GetVersionString(Application.ProductVersion));

				// Check local database and determine if any schema update is required
				var schemaUpdated = false;

				ATRLiteManager.LoadClientRegistration();

			    try
			    {
			        ATRLiteManager.Logger.InfoFormat("Checking local schema");
			        // A schema update that needs a fresh process throws
			        // ApplicationRestartRequiredException; the catch starts a new copy and
			        // returns, and that copy then waits on the mutex loop above.
			        ATRSchemaManager.CheckSchema(out schemaUpdated);
			    }
			    catch (ApplicationRestartRequiredException ex)
			    {
			        ATRLiteManager.Logger.InfoFormat(ex.Message);
					Process.Start(Application.ExecutablePath);
			        return;
			    }
                
				// Passes on whether CheckSchema changed the schema.
				ATRLiteManager.Global.SyncSettings(schemaUpdated);

				// Determine which skinstyle to load as default from Settings
                UserLookAndFeel.Default.SetSkinStyle(String.IsNullOrEmpty(Settings.Default.SkinStyle) 
                    ? "Foggy" 
                    : Settings.Default.SkinStyle);

				// Fills the skin list only after the default style is set and the bonus skins are
				// registered, so the list includes them.
				LoadSkinStyles();

				ATRLiteManager.Global.EnforceUICulture();
				LoadLanguageList();
				LoadColorList();
			}
			catch (FileNotFoundException fnfex)
			{
				ATRLiteManager.Logger.ErrorFormat("FILE NOT FOUND EXCEPTION: {0}", fnfex.FileName);
				ATRLiteManager.Logger.Error("File not found exception", fnfex);
			}

			ATRLiteManager.Logger.InfoFormat("Invoking Main Form");
            mainForm = new MainForm();

            // HogScreen gives a kiosk layout: always on top, no border and no control box, so the
            // user cannot move or close the form through the window frame.
            if (Settings.Default.HogScreen)
            {
                mainForm.TopMost = true;
                mainForm.FormBorderStyle = FormBorderStyle.None;
            }
            else
            {
                mainForm.TopMost = false;
                mainForm.FormBorderStyle = FormBorderStyle.Sizable;
            }

            mainForm.ControlBox = !Settings.Default.HogScreen;

			try
			{
				// Start application using standard form MainForm
				if (mainForm != null && !mainForm.IsDisposed)
					Application.Run(mainForm);
			}
			catch (Exception ex)
			{
				// Fatal errors escaping the message loop are logged and shown once; the program
				// then ends, unless the finally block relaunches it.
				string errorMessage = string.Format(
						ATRMessage.ATR_has_encountered_a_fatal_exception_and_will_close_0,
						ex.Message);

				ATRLiteManager.Logger.Fatal(errorMessage, ex);

				XtraMessageBox.Show(mainForm, errorMessage, ATRMessage.Error, MessageBoxButtons.OK);
			}
			finally
			{
				// RequireRestart is set by either exception handler; the process is killed right
				// after the relaunch, which frees the mutex for the new copy.
				if (ATRLiteOptions.Global.RequireRestart)
				{
					Process.Start(Application.ExecutablePath);
					Process.GetCurrentProcess().Kill();
				}
			}
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// Wrapped exceptions are unwrapped first so a nested
			// ApplicationRestartRequiredException is still seen.
			var ex = ExceptionHelper.GetInnermostException(e.ExceptionObject as Exception);

			if (ex is ApplicationRestartRequiredException)
			{
				ATRLiteOptions.Global.RequireRestart = true;

				return;
			}

            // ThreadAbortException is dropped without showing any error.
            if (ex is System.Threading.ThreadAbortException)
            {
                return;
            }

			var errorMessage = ex != null ? ex.Message : ATRMessage.No_exception_information_provided;

			errorMessage += "\r\n" + ATRMessage.View_log_file_for_complete_exception_information_and_stack_trace;

			ATRLiteManager.Global.OnErrorMessage(
					ATRMessage.ATR_has_encountered_an_exception + "\r\n" + ATRMessage.Press_Details_button_for_more_information,
					errorMessage,
					MessageBoxButtons.OK,
					false,
					e.ExceptionObject as Exception);
		}

		/// <summary>
		/// Disposes the messaging, scan and manager singletons when the message loop ends.
		/// </summary>
		private static void Application_ApplicationExit(object sender, EventArgs e)
		{
			// Remember to dispose singletons

			MqttMessageHandler.Global.Dispose();

			CCScanHandler.Global.Dispose();

			ATRLiteManager.Global.Dispose();
		}

		private static void LoadSkinStyles()
		{
			List<string> skinStyles = new List<string>();

			// Takes every skin the skin manager holds, bonus skins included, so Settings can offer
			// them by name.
			foreach (SkinContainer skinStyle in SkinManager.Default.Skins)
			{ skinStyles.Add(skinStyle.SkinName); }

			Settings.SetStyles(skinStyles);
		}

		private static void LoadColorList()
		{
			List<string> colorNames = new List<string>();

			// Offers every KnownColor name, system colors included, to Settings.
			var colors = Enum.GetValues(typeof(KnownColor)) as KnownColor[];

            foreach (var color in colors)
				colorNames.Add(color.ToString());

			Settings.SetColorList(colorNames);
		}

		private static void LoadLanguageList()
		{
			// Builds the language choices from the cultures MultiLanguageHelper finds for the
			// ATRMessage resources.
			List<CultureInfo> languageList = new List<CultureInfo>(MultiLanguageHelper.GetAvailableLanguages(typeof(ATRMessage)));

			Settings.SetLanguages(languageList);
		}

		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			var ex = ExceptionHelper.GetInnermostException(e.Exception);

			// Unlike the domain handler, this one also resets ChangeTrackingVersion to 0 and saves
			// it when change tracking is on, before flagging the restart.
			if (ex is ApplicationRestartRequiredException)
			{
				if (Settings.Default.ChangeTracking)
				{
					Settings.Default.ChangeTrackingVersion = 0;
					Settings.Default.Save();
				}

				ATRLiteOptions.Global.RequireRestart = true;

				return;
			}

			var errorMessage = ex != null ? ex.Message : ATRMessage.No_exception_information_provided;

			errorMessage += "\r\n" + ATRMessage.View_log_file_for_complete_exception_information_and_stack_trace;

			ATRLiteManager.Global.OnErrorMessage(
					ATRMessage.ATR_has_encountered_an_exception + "\r\n" + ATRMessage.Press_Details_button_for_more_information,
					errorMessage,
					MessageBoxButtons.OK,
					false,
					e.Exception);
		}
	}
}
