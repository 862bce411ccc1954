using System;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Commands
{
	public partial class CancelBinRecalculation : UICommand
	{
		public CancelBinRecalculation() : base("CancelBinRecalculation", OnInvoke, OnEnable)
		{
			Permissions = "Misc:Recalculate All Bins";
		}

		static void OnInvoke(object sender, InvokeEventArgs e)
		{
			// Clearing the date stops the agent from recalculating the remaining bins.
			GlobalSettingsCache.Write("Settings", "UpdateBinsDate", string.Empty);
		}

		static void OnEnable(object sender, EnableEventArgs e)
		{
			// Enable the command when a process is in the middle of updating the bin quantities.
			string date = GlobalSettingsCache.Get("Settings", "UpdateBinsDate", string.Empty);
			e.Enabled = !String.IsNullOrEmpty(date);
		}
	}
}
