/*
 * Shows the serial ID label report dialog preset to the target's string form, and disposes the
 * dialog once it closes.
 */
using System.Windows.Forms;
using ValviVik.CribMaster.UI.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
	class PrintOneSerialIdLabelCommand : UICommand
	{
		public PrintOneSerialIdLabelCommand() : base("PrintOneSerialIdLabel", OnInvoke)
		{
			Description = "Print Serial ID Label";
			Permissions = "Reports:Serialized Items";
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			var partNoFigNoRev = e.Target.ToString();
			using (var dlg = RptDialog.CreateLabelDialog("Serial ID Labels", Data.Ranger.RptDlg.DL_PARTFINITEM_LABELS, partNoFigNoRev))
				dlg.ShowDialog();
		}
	}
}
