namespace ValviVik.CribMaster.UI.Util
{
	/// <summary>Removes an object that was never saved from the list an open screen shows it in.</summary>
	public static class CslaListHelper
	{
		/// <summary>False when no open screen's list holds the object.</summary>
		public static bool RemoveFromList(object obj)
		{
			EditManager.IBindingSourceTracker tracker = EditManager.GetCurrentObjectTrackerReference(obj, true);
			if (tracker == null || tracker.BindingSource.IndexOf(obj) < 0)
				return false;
			tracker.BindingSource.Remove(obj);
			return true;
		}
	}
}
