using System;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Commands
{
	public partial class RecalculateAllBins : UICommand
	{
		public RecalculateAllBins() : base("RecalculateAllBins", OnInvoke, OnEnable)
		{
			Permissions = "Misc:Recalculate All Bins";
		}

		static void OnInvoke(object sender, InvokeEventArgs e)
		{
			// Stamps the date the agent recalculates every bin up to; the agent clears it when done.
			GlobalSettingsCache.Write("Settings", "UpdateBinsDate", Csla.WORMapper.Util.DateTimeHelper.Now.ToString());
		}

		static void OnEnable(object sender, EnableEventArgs e)
		{
			// Enable the command when no other process is in the middle of updating the bin quantities.
			string date = GlobalSettingsCache.Get("Settings", "UpdateBinsDate", string.Empty);
			e.Enabled = String.IsNullOrEmpty(date);
		}
	}
}
