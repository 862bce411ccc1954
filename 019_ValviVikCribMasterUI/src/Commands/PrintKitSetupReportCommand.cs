using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Commands
{
	class PrintKitSetupReportCommand : UICommand
	{
		public PrintKitSetupReportCommand() :
			base("PrintKitSetupReport", OnInvoke, OnEnable)
		{ Description = "Kit Setup Report"; }

		private static void OnEnable(object sender, EnableEventArgs e)
		{
			// The report applies only to inventory items whose type is KIT.
			var inventory = e.Target as INVENTRY;
			// Test for null is for defensive programming of the property page.
			e.Enabled = (inventory != null) &&
				inventory.IsItemType(ItemTypes.Kit);
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			var inventory = e.Target as INVENTRY;
			// Test for null is for defensive programming of the property page.
			if (inventory != null)
			{
				// The item number is matched against Kit.KitNumber, so the kit's number must be
				// the same as its inventory item number.
				CmCrystal.PrintOneRecordReport(
					"KitSetup.rpt", // Crystal report file path
					"Kit.KitNumber", // Crystal report package primary key id
					inventory.ItemNumber, // keyId for selecting specific Crystal report row.
					global::ValviVik.Crystal.Interface.PrintCode.PRINT_ALL); // Crystal report print disposition.
			}
		}
	}
}
