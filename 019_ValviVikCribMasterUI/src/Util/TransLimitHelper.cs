/*
 * Decides whether an operation covering a number of transactions may go ahead, comparing the count
 * with the TransCountLimit option and, per TransLimitMsg, letting it pass, asking the user, or
 * refusing with a message.
 */
using System.Windows.Forms;

using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Properties;

namespace ValviVik.CribMaster.UI.Util
{
	public static class TransLimitHelper
	{
		/// <summary>
		/// Behavior upon exceeding transaction count limit.
		/// </summary>
		public enum ExceedAction
		{
			Default = -1,
			Ignore = 0,
			Warn = 1,
			Block = 2
		}

		/// <summary>
		/// A missing setting reads as 1, which is Warn; any value other than 1 or 2 maps to Ignore,
		/// so Default is never returned.
		/// </summary>
		public static ExceedAction GetExceedAction()
		{
			int a = GlobalSettingsCache.Get("Options", "TransLimitMsg", 1);
			if((a == 1) || (a == 2))
				return (ExceedAction)a;

			return ExceedAction.Ignore;
		}

		public static bool ApplyTransactionLimits(int nCount)
		{
			bool bContinue = true;

			// get the limit count.
			int nLimit = GlobalSettingsCache.Get("Options", "TransCountLimit", 10);
			if(nCount > nLimit)
			{
				bContinue = ApplyTransactionLimits(nCount, GetExceedAction());
			}
			return bContinue;
		}

		public static bool ApplyTransactionLimits(int nCount, ExceedAction action)
		{
			bool bContinue = true;

			// Default takes the configured action, letting callers force Warn or Block.
			if(action == ExceedAction.Default)
				action = GetExceedAction();

			// shall we check the limit?
			if(action != ExceedAction.Ignore)
			{
				// get the limit count.
				int nLimit = GlobalSettingsCache.Get("Options", "TransCountLimit", 10);
				// A limit of zero or less turns the check off. Example: with a limit of 10 and a
				// count of 12 under Warn, this returns true only if the user answers Yes.
				if(nLimit > 0  && nCount > nLimit)
				{
					// pop a message.
					switch(action)
					{
						case ExceedAction.Warn:
							DialogResult rc = WxMessageBox.Show(Resources.IDS_MSG_TRANSCOUNTLIMITWARN, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, new object[] { nCount, nLimit });
							if( rc != System.Windows.Forms.DialogResult.Yes)
								bContinue = false;
							break;

						case ExceedAction.Block:
							WxMessageBox.Show(Resources.IDS_MSG_TRANSCOUNTLIMITERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand, new object[] { nCount, nLimit });
							bContinue = false;
							break;
					}
				}
			}
			return bContinue;
		}
	}
}
