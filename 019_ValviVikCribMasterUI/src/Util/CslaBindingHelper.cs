using System.Windows.Forms;
using Csla.Core;

namespace ValviVik.CribMaster.UI.Util
{
	/// <summary>
	/// Ends the edit of a business object (or list) bound through a BindingSource: unbinds it,
	/// then saves it (the saved copy replaces it) or undoes its changes, and binds it again in a
	/// new edit when asked.
	/// </summary>
	public static class CslaBindingHelper
	{
		private static void EndEdits(object businessObject, bool apply)
		{
			var undo = businessObject as ISupportUndo;
			if (undo == null) return;
			var tracked = businessObject as IUndoableObject;
			if (tracked == null)
			{
				if (apply) undo.ApplyEdit();
				else undo.CancelEdit();
				return;
			}
			while (tracked.EditLevel > 0)
			{
				if (apply) undo.ApplyEdit();
				else undo.CancelEdit();
			}
		}

		public static void RebindUI<T>(BindingSource bindingSource, ref T businessObject, bool save, bool rebind) where T : class
		{
			bindingSource.RaiseListChangedEvents = false;
			try
			{
				if (save)
					bindingSource.EndEdit();
				else
					bindingSource.CancelEdit();
				bindingSource.DataSource = typeof(T);

				if (save)
				{
					EndEdits(businessObject, true);
					var savable = businessObject as ISavable;
					if (savable != null)
						businessObject = (T)savable.Save();
				}
				else
				{
					EndEdits(businessObject, false);
				}
			}
			finally
			{
				if (rebind)
				{
					var undo = businessObject as ISupportUndo;
					if (undo != null)
						undo.BeginEdit();
					bindingSource.DataSource = businessObject;
				}
				bindingSource.RaiseListChangedEvents = true;
				if (rebind)
					bindingSource.ResetBindings(false);
			}
		}
	}
}
