/*
 * Wraps the DevExpress XtraMessageBox. The shorter overloads fill in defaults and hand off to the
 * full overload, which formats the text with any arguments and shows the skinned dialog.
 */
namespace ValviVik.CribMaster.UI
{
	using System;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;

	public static class WxMessageBox
	{
		public static DialogResult Show(string text)
		{
			return Show(text, MessageBoxButtons.OK, new object[0]);
		}

		public static DialogResult Show(string text, MessageBoxButtons buttons, params object[] args)
		{
			// When no icon is given, the Asterisk icon is used, and the caption is always empty
			// for these shorter forms.
			return Show(text, string.Empty, buttons, MessageBoxIcon.Asterisk, args);
		}

		public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon, params object[] args)
		{
			return Show(text, string.Empty, buttons, icon, args);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, params object[] args)
		{
			string str = text;
			// A format failure, such as a stray brace in text with no matching argument, is
			// swallowed, so the unformatted text is shown instead.
			try
			{
				str = string.Format(str, args);
			}
			catch (Exception)
			{
			}

			// This matches the literal two-character escapes backslash-r and backslash-n, not real
			// line breaks, and turns each such pair into two spaces.
			str = str.Replace("\\r\\n", "  ");
			return XtraMessageBox.Show(str, caption, buttons, icon);
		}
	}
}
