/*
 * Shows the bin label report dialog preset to one bin, whose number is the target's string form.
 */
using System.Windows.Forms;
using ValviVik.CribMaster.UI.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
	class PrintOneBinLabelCommand : UICommand
	{
		public PrintOneBinLabelCommand() : base("PrintOneBinLabel", OnInvoke, OnEnable)
		{
			Description = "Print Bin Label";
			Permissions = "Reports:Bin Labels";
		}

		private static void OnEnable(object sender, EnableEventArgs e)
		{
			// A target is required because OnInvoke calls ToString on it.
			e.Enabled = e.Target != null;
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			var binNo = e.Target.ToString();
			using (var dlg = RptDialog.CreateLabelDialog("Bin Labels", Data.Ranger.RptDlg.DL_BINLABEL, binNo))
				dlg.ShowDialog();
		}
	}
}
