using System;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Controls {
	/// <summary>
	/// A DevExpress TextEdit derivative that allows null values to be committed to data sources; 
	/// this is useful for validation routines that uses null to determine whether the associated value has
	/// been set / modified.  By default DevExpress controls don't allow this behavior.
	/// </summary>
	public class NullableTextEdit : TextEdit {
		public NullableTextEdit() : base() {
			if(DesignMode == false) {
				CustomDisplayText += NullableTextEdit_CustomDisplayText;
				ParseEditValue += NullableTextEdit_ParseEditValue;
			}
		}

		private void NullableTextEdit_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e) {
			HandleParseEditValue(e);
		}

		public static void HandleParseEditValue(ConvertEditValueEventArgs e) {
			// Treats whitespace-only input as no value, so the data source gets null rather than
			// an empty or blank string.
			if (e.Value == null || String.IsNullOrEmpty(e.Value.ToString().Trim())) {
				e.Handled = true;
				e.Value = null;
			}
		}

		/// <summary>
		/// Shows null or blank values as an empty box instead of any null text the editor would
		/// show.
		/// </summary>
		void NullableTextEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e) {
			if (e.Value == null || String.IsNullOrEmpty(e.Value.ToString().Trim())) {
				e.DisplayText = "";
			}
		}
	}
}
