/*
 * Finds an editor button by its predefined kind and sets its Visible or Enabled flag. Every
 * overload ends in FindEditorButton, so a kind the editor lacks is skipped quietly instead of
 * failing.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ValviVik.CribMaster.UI.Util
{
	/// <summary>Finds, shows and enables the buttons of a button editor by their kind.</summary>
	public static class ButtonEditHelper
	{
		/// <summary>The first button of the kind, or null.</summary>
		public static EditorButton FindEditorButton(EditorButtonCollection buttons, ButtonPredefines kind)
		{
			foreach (EditorButton button in buttons)
			{
				// Only the first match counts: with two buttons of the same kind, later ones are
				// never found or changed.
				if (button.Kind == kind)
					return button;
			}
			return null;
		}

		public static void ShowEditorButton(EditorButtonCollection buttons, ButtonPredefines kind, bool visible)
		{
			EditorButton button = FindEditorButton(buttons, kind);
			if (button != null)
				button.Visible = visible;
		}

		public static void ShowEditorButton(RepositoryItemButtonEdit properties, ButtonPredefines kind, bool visible)
		{
			ShowEditorButton(properties.Buttons, kind, visible);
		}

		public static void EnableEditorButton(EditorButtonCollection buttons, ButtonPredefines kind, bool enabled)
		{
			EditorButton button = FindEditorButton(buttons, kind);
			if (button != null)
				button.Enabled = enabled;
		}

		public static void EnableEditorButton(RepositoryItemButtonEdit properties, ButtonPredefines kind, bool enabled)
		{
			EnableEditorButton(properties.Buttons, kind, enabled);
		}

		/// <summary>
		/// Works on the standalone editor's own Properties.Buttons, the same kind of collection the
		/// repository-item overload reaches.
		/// </summary>
		public static void EnableEditorButton(ButtonEdit edit, ButtonPredefines kind, bool enabled)
		{
			EnableEditorButton(edit.Properties.Buttons, kind, enabled);
		}
	}
}
