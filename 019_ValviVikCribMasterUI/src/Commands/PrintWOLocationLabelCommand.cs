using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Commands
{
	class PrintWOLocationLabelCommand : UICommand
	{
		public PrintWOLocationLabelCommand() :
				base("PrintWOLocationLabel", OnInvoke, OnEnable)
		{ Description = "Print Location Label"; }

		private static void OnEnable(object sender, EnableEventArgs e)
		{
			e.Enabled = (e.Target is WOLocation);
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			// A direct cast is used here, which depends on OnEnable having already checked that
			// the target is a WOLocation.
			var wolocation = (WOLocation)e.Target;

			CmCrystal.PrintOneRecordReport(
				"Label WoLocation.rpt", // Crystal report file path
				"WOLOCATION.WOLOCATIONID", // Crystal report package primary key id
				wolocation.WOLocationId, // wolocationid for selecting specific Crystal report row.
				global::ValviVik.Crystal.Interface.PrintCode.PRINT_ONE); // Crystal report print disposition.
		}
	}
}
