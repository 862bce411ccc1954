using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Util
{
	/// <summary>Writes an editor's value into the data it is bound to at once, not when it loses focus.</summary>
	public static class BindingHelper
	{
		public static void UpdateDataSource(object sender)
		{
			UpdateDataSource(sender, false);
		}

		/// <summary>With validateEditor, the text being typed is first taken as the editor's value.</summary>
		public static void UpdateDataSource(object sender, bool validateEditor)
		{
			var control = sender as Control;
			if (control == null) return;
			var edit = control as BaseEdit;
			if (validateEditor && edit != null)
				edit.DoValidate();
			foreach (Binding binding in control.DataBindings)
				binding.WriteValue();
		}
	}
}
