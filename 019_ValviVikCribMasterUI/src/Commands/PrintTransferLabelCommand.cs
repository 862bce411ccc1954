using System.Collections.Generic;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Crystal;

namespace ValviVik.CribMaster.UI.Commands
{
	class PrintTransferLabelCommand : UICommand
	{
		public PrintTransferLabelCommand() :
			base("PrintTransferLabel", OnInvoke, OnEnable)
		{ }

		private static void OnEnable(object sender, EnableEventArgs e)
		{
			// The command takes either a single transfer or a list of transfers. Any other kind of
			// target leaves it disabled.
			e.Enabled = (e.Target is TransferRequest) ||
				(e.Target is IList<TransferRequest>);
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			if (e.Target is TransferRequest)
			{
				var request = (TransferRequest)e.Target;
				CmCrystal.PrintOneRecordReport(
					"LabelTsf.Rpt", // Crystal report file path
					"Transfers.Counter", // Crystal report package primary key id
					request.Counter, // keyId for selecting specific Crystal report row.
					global::ValviVik.Crystal.Interface.PrintCode.PRINT_ONE); // Crystal report print disposition.
			}
			else if (e.Target is IList<TransferRequest>)
			{
				// Each transfer in the list is printed as its own single-label job, in list order.
				// An empty list prints nothing.
				foreach (var request in e.Target as IList<TransferRequest>)
				{
					CmCrystal.PrintOneRecordReport(
						"LabelTsf.Rpt", // Crystal report file path
						"Transfers.Counter", // Crystal report package primary key id
						request.Counter, // keyId for selecting specific Crystal report row.
						global::ValviVik.Crystal.Interface.PrintCode.PRINT_ONE); // Crystal report print disposition.
				}
			}
		}
	}
}
