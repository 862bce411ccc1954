/*
 * Provides shared DevExpress text-edit repository items, one read-only with gray text and one
 * editable, built once in the static constructor; GetTextEdit picks one by flag. Every caller gets
 * the same instances, so changing a property on one affects every editor that uses it.
 */
using DevExpress.XtraEditors.Repository;
using System.Drawing;

namespace ValviVik.CribMaster.UI.Util {
	public static class Styles {
		static Styles() {
			_readOnlyTextEdit = new RepositoryItemTextEdit();
			_readOnlyTextEdit.ReadOnly = true;
			_readOnlyTextEdit.AppearanceReadOnly.ForeColor = SystemColors.GrayText;
			_editableTextEdit = new RepositoryItemTextEdit();
		}
		private static RepositoryItemTextEdit _readOnlyTextEdit;
		private static RepositoryItemTextEdit _editableTextEdit;

		public static RepositoryItemTextEdit ReadOnlyTextEdit {
			get { return _readOnlyTextEdit; }
		}

		public static RepositoryItemTextEdit EditableTextEdit {
			get { return _editableTextEdit; }
		}

		public static RepositoryItemTextEdit GetTextEdit(bool bReadOnly) {
			return bReadOnly ? ReadOnlyTextEdit : EditableTextEdit;
		}
	}
}
