using System.Collections.Generic;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Crystal;

namespace ValviVik.CribMaster.UI.Commands
{
	class PrintTransferSheetCommand : UICommand
	{
		public PrintTransferSheetCommand() :
			base("PrintTransferSheet", OnInvoke, OnEnable)
		{ }

		private static void OnEnable(object sender, EnableEventArgs e)
		{
			// The command is enabled for a single transfer or a list of transfers, the same
			// targets that OnInvoke handles.
			e.Enabled = (e.Target is TransferRequest) ||
				(e.Target is IList<TransferRequest>);
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			if (e.Target is TransferRequest)
			{
				var request = (TransferRequest)e.Target;
				CmCrystal.PrintOneRecordReport(
					"Transfer Sheet.Rpt", // Crystal report file path
					"Transfers.Counter", // Crystal report package primary key id
					request.Counter, // keyId for selecting specific Crystal report row.
					global::ValviVik.Crystal.Interface.PrintCode.PRINT_ALL); // Crystal report print disposition.
			}
			else if (e.Target is IList<TransferRequest>)
			{
				// Each transfer gets its own sheet job, printed with PRINT_ALL rather than the
				// single-copy PRINT_ONE that labels use.
				foreach (var request in e.Target as IList<TransferRequest>)
				{
					CmCrystal.PrintOneRecordReport(
						"Transfer Sheet.Rpt", // Crystal report file path
						"Transfers.Counter", // Crystal report package primary key id
						request.Counter, // keyId for selecting specific Crystal report row.
						global::ValviVik.Crystal.Interface.PrintCode.PRINT_ALL); // Crystal report print disposition.
				}
			}
		}
	}
}
