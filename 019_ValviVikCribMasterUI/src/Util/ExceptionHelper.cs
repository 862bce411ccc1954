using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Csla.Core;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.WORMapper.Validation;
using DevExpress.XtraEditors;
using log4net;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Forms;

namespace ValviVik.CribMaster.UI.Util
{
	/// <summary>
	/// Shows errors, warnings and restart prompts to the user, and returns what was chosen so
	/// callers can decide whether to carry on.
	/// </summary>
	public static class ExceptionHelper
	{
		public static bool GetFirstBrokenRule(object bo, out string message)
		{
			return GetFirstBrokenRule(bo, RuleSeverity.Error, out message);
		}

		public static bool GetFirstBrokenRule(object bo, RuleSeverity severity, out string message)
		{
			return BrokenRulesAnalyzer.GetFirstBrokenRule(bo, severity, out message);
		}

		/// <summary>
		/// Maps a message box icon to its system icon. None gives null, so the dialog shows no
		/// icon; any value outside the enum throws.
		/// </summary>
		public static System.Drawing.Icon MessageBoxIconToIcon(MessageBoxIcon icon)
		{
			if (!Enum.IsDefined(typeof(MessageBoxIcon), icon))
			{
				throw new InvalidEnumArgumentException("icon", (int) icon, typeof (DialogResult));
			}

			switch (icon)
			{
				case MessageBoxIcon.None:
					return null;
				case MessageBoxIcon.Hand:
					return System.Drawing.SystemIcons.Error;
				case MessageBoxIcon.Asterisk:
					return System.Drawing.SystemIcons.Information;
				case MessageBoxIcon.Exclamation:
					return System.Drawing.SystemIcons.Exclamation;
				case MessageBoxIcon.Question:
					return System.Drawing.SystemIcons.Question;
				default:
					throw new ArgumentException("icon");
			}
		}

		/// <summary>
		/// Treats the call as off the UI thread when the first open form needs Invoke. With no open
		/// forms, or if reading the form throws, it reports false.
		/// </summary>
		private static bool IsWorkerThread()
		{
			bool retValue = false;
			if (System.Windows.Forms.Application.OpenForms.Count > 0)
			{
				try
				{
					Form form = System.Windows.Forms.Application.OpenForms[0];
					retValue = form != null && form.InvokeRequired;
				}
				catch (Exception)
				{
				}
			}
			return retValue;
		}

		public static DialogResult ShowFriendlyException(Exception e, string Caption, MessageBoxIcon icon)
		{
			// Concurrency conflict forms do not work from worker threads in the tool.  So
			// we have to disable them if this is a thread and use the conventional message
			// boxes.
			bool bNoConflictForms = IsWorkerThread() ||
				AutoLocalContext<bool>.GetCurrent("ENABLEEXCEPTIONCANCEL");

			// On the UI thread, a persistence failure wrapped in a data portal exception gets the
			// conflict form. Every other case gets the plain message box.
			if (!IsWorkerThread() && e is Csla.DataPortalException && ValviVik.CribMaster.Util.ExceptionHelper.GetInnermostException(e) is Wilson.ORMapper.PersistenceException)
			{
				UpdateConflictForm mb = new UpdateConflictForm((Csla.DataPortalException) e);
				using (mb)
				{
					// This branch runs on the UI thread only, so Cancel is offered only when the local
					// context flag asks for it.
					mb.EnableCancel = bNoConflictForms;
					mb.StartPosition = FormStartPosition.CenterParent;
					DialogResult res = mb.ShowDialog();
					// Retry here means show full details, and the detail dialog's result becomes
					// the answer.
					if (res == DialogResult.Retry)
						return (DialogResult) ValviVik.Diagnostics.ExceptionHelper.ShowException(e, Caption);
					else
						return res;
				}
			}
			else
			{
				// Following the policy for DOTNET-2777, no longer enable the abort button for unhandled/unknown exceptions.
				DialogResult[] results = bNoConflictForms 
					? new[] { DialogResult.OK, DialogResult.Retry, DialogResult.Cancel }
					: new[] { DialogResult.OK, DialogResult.Retry };
				// Only the innermost message is shown, so wrapper exceptions don't hide the real
				// cause.
				XtraMessageBoxArgs args = new XtraMessageBoxArgs(null, ValviVik.CribMaster.Util.ExceptionHelper.GetInnermostMessage(e), Caption
					, results, MessageBoxIconToIcon(icon), 0);
				ExceptionMessageBox mb = new ExceptionMessageBox();
				using (mb)
				{
					DialogResult res = mb.ShowMessageBoxDialog(args);
					if (res == DialogResult.Retry)
						res = (DialogResult) ValviVik.Diagnostics.ExceptionHelper.ShowException(e, Caption);

					return res;
				}
			}
		}

		public static DialogResult ShowFriendlyException(Exception e, string Caption)
		{
			return ShowFriendlyException(e, Caption, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Whether the object may be deleted: an object that refuses (ICheckDeleteConstraint) shows
		/// why and gives false; one that warns (IWarnDeleteConstraint) asks, and Cancel gives false.
		/// </summary>
		public static bool CheckDeleteConstraints(object target)
		{
			string message;
			var check = target as ICheckDeleteConstraint;
			if (check != null && !check.CanDeleteObject(out message))
			{
				WxMessageBox.Show(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			var warn = target as IWarnDeleteConstraint;
			if (warn != null && warn.CheckForDeleteWarnings(out message))
				return WxMessageBox.Show(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
			return true;
		}

		public static DialogResult ShowBrokenObjectErrors(object bo, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			string message;
			// Falls back to the type and ToString text when no error rule is found or its text is
			// empty, so the user never sees a blank box.
			if (!GetFirstBrokenRule(bo, out message) || string.IsNullOrEmpty(message))
			{
				message = string.Format("Unknown error in object type '{0}', value '{1}'", bo.GetType(), bo.ToString());
			}
			return WxMessageBox.Show(message, buttons, icon);
		}

		public static void ShowBrokenObjectErrors(object bo)
		{
			ShowBrokenObjectErrors(bo, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static bool ShowWarningsOrErrors(ITrackStatus BO)
		{
			return ShowWarningsOrErrors(BO, BO.IsValid);
		}

		/// <summary>
		/// Returns true only when the object is valid and the user accepts the first warning, if
		/// there is one. Invalid objects show their errors and return false.
		/// </summary>
		public static bool ShowWarningsOrErrors(ITrackStatus BO, bool bValid)
		{
			bool rtn = false;
			if (!bValid)
			{
				ShowBrokenObjectErrors(BO);
				return rtn;
			}

			string message;
			if (GetFirstBrokenRule(BO, RuleSeverity.Warning, out message) && WxMessageBox.Show(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
			{
				return rtn;
			}

			rtn = true;
			return rtn;
		}

		/// <summary>
		/// Asks about each warning not already in ignoreRules. Ticking ignore adds the rule name to
		/// the caller's list, so later calls with the same list skip it. Cancel stops at once with
		/// false.
		/// </summary>
		public static bool ShowWarningsOrErrors(ITrackStatus BO, List<string> ignoreRules, string ignoreMessage)
		{


			if (!BO.IsValid)
			{
				return ShowWarningsOrErrors(BO, false);
			}

			BrokenObjectsCollection boc = BrokenObjectsCollection.Create(BO, RuleSeverity.Warning);

			if (boc.Count > 0)
			{
				foreach (BusinessBase bb in boc)
				{
					foreach (BrokenRule br in bb.BrokenRulesCollection)
					{
						// Only the RuleName is checked, so the same rule on several child objects
						// is asked once after it is ignored.
						if ((br.Severity == RuleSeverity.Warning) &&
							(!ignoreRules.Contains(br.RuleName)))
						{

							bool ignoreRule;
							DialogResult result = MessageBoxEx.Show(br.Description, string.Empty, ignoreMessage,
																	MessageBoxButtons.OKCancel,
																	MessageBoxIcon.Warning,
																	out ignoreRule);

							if ((result == DialogResult.OK) && ignoreRule)
							{
								ignoreRules.Add(br.RuleName);
							}
							else if (result == DialogResult.Cancel)
							{
								return false;
							}

						}
					}
				}
			}

			// if we get here no rules to check or rules check ignored
			return true;
		}

		/// <summary>
		/// Unconditional Restart of app, used when database upgrade has been done but Web Services server has not been
		/// restarted, making restart in the app quite pointless.
		/// </summary>
		public static void UnconditionalRestartRequired(string message)
		{
			WxMessageBox.Show(message + ApplicationRestartRequiredException.WebServiceRestartMessage,
				"Application Restart Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// Exit can throw while forms close. It is swallowed so the new instance still starts.
			try
			{
				System.Windows.Forms.Application.Exit();
			}
			catch (Exception)
			{
			}
			Process.Start(System.Windows.Forms.Application.ExecutablePath);
		}

		public static DialogResult DoRestartRequired(Exception e)
		{
			// check to see if we have the special restart required exception
			ApplicationRestartRequiredException arre = e as ApplicationRestartRequiredException;
			string webServiceRestartRequired = (arre != null && arre.IncludeWebServiceRestartRequired) 
				? ApplicationRestartRequiredException.IsWebServiceRestartMessage
				: string.Empty;
			
			// Ask user if they really want to leave
			DialogResult result =
				WxMessageBox.Show(
					string.Format(
						"The configuration change you have made requires a restart of the application. Press Yes to restart, No to continue, Cancel to exit.{0}", webServiceRestartRequired), "Application Restart Required",
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
			// No maps to Ignore so the caller carries on. Yes and Cancel both exit, and only Yes
			// starts a new instance; both return Abort.
			if (result == DialogResult.No) return DialogResult.Ignore;

			try
			{
				System.Windows.Forms.Application.Exit();
			}
			catch (Exception)
			{
			}

			if (result == DialogResult.Yes) Process.Start(System.Windows.Forms.Application.ExecutablePath);

			return DialogResult.Abort;
		}

		public static DialogResult ShowBrokenObjectWarnings(object bo, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			string message;
			if (!GetFirstBrokenRule(bo, RuleSeverity.Warning, out message) || string.IsNullOrEmpty(message))
			{
				message = string.Format("Unknown error in object type '{0}', value '{1}'", bo.GetType(), bo.ToString());
			}
			return WxMessageBox.Show(message, buttons, icon);
		}
	}
}
