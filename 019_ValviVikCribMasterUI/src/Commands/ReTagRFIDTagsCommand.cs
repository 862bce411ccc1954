/*
 * Opens the RFID re-tag form modally and disposes it when closed, for users with RFID definitions
 * rights.
 */
using ValviVik.CribMaster.UI.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
	class ReTagRFIDTagsCommand : UICommand
	{
		public ReTagRFIDTagsCommand() : base("ReTagRFIDTagsCommand", OnInvoke)
		{
			Permissions = "Database Utilities:RFID Definitions";
		}

		public static void OnInvoke(object sender, InvokeEventArgs e)
		{
			using (var f = new RFIDReTagForm())
				f.ShowDialog();
		}
	}
}
