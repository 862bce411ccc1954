/*
 * Spin editor that clears its value to null on Space, Delete or Backspace when null input is
 * allowed and the caret is at the start or all text is selected.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Controls
{
	public class NullableSpinEdit : SpinEdit
	{
		public NullableSpinEdit()
		{
			var designMode = DesignMode;
		}
		protected override void OnEditorKeyDownProcessNullInputKeys(System.Windows.Forms.KeyEventArgs e)
		{
			if (((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)Properties).AllowNullInput != DevExpress.Utils.DefaultBoolean.True)
				return;
			if (e.KeyCode == System.Windows.Forms.Keys.Space || e.KeyCode == System.Windows.Forms.Keys.Delete || e.KeyCode == System.Windows.Forms.Keys.Back)
			{
				if (MaskBox.MaskBoxSelectionStart == 0 || SelectedText == Text)
				{
					// Deferred through BeginInvoke so the clear runs after this key-down handling
					// ends.
					BeginInvoke(new System.Action(SetNullValue));
					e.Handled = true;
				}
			}
			else
				base.OnEditorKeyDownProcessNullInputKeys(e);
		}
		void SetNullValue()
		{
			EditValue = null;
			UpdateMaskBoxDisplayText();
		}
	}
}
