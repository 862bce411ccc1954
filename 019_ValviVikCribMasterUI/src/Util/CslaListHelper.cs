namespace ValviVik.CribMaster.UI.Util
{
	/// <summary>Removes an object that was never saved from the list an open screen shows it in, or else from its parent list.</summary>
	public static class CslaListHelper
	{
		/// <summary>False when neither an open screen's list nor a parent list (a record's child list) holds the object.</summary>
		public static bool RemoveFromList(object obj)
		{
			EditManager.IBindingSourceTracker tracker = EditManager.GetCurrentObjectTrackerReference(obj, true);
			if (tracker == null || tracker.BindingSource.IndexOf(obj) < 0)
			{
				var child = obj as Csla.WORMapper.IChild;
				var parentList = child == null ? null : child.GetParent() as System.Collections.IList;
				if (parentList == null || !parentList.Contains(obj))
					return false;
				parentList.Remove(obj);
				return true;
			}
			tracker.BindingSource.Remove(obj);
			return true;
		}
	}
}
