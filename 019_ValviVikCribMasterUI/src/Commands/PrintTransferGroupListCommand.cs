/*
 * Prints the transfer batch report for the batch a transfer request belongs to. The command is
 * enabled only when the request has a positive TransferBatchId or SiteTransferBatchId.
 */
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Crystal;

namespace ValviVik.CribMaster.UI.Commands
{
	class PrintTransferGroupListCommand : UICommand
	{
		public PrintTransferGroupListCommand() :
			base("PrintTransferGroupList", OnInvoke, OnEnable)
		{ }

		private static void OnEnable(object sender, EnableEventArgs e)
		{
			TransferRequest request = e.Target as TransferRequest;
			e.Enabled = (request != null) &&
				((request.TransferBatchId > 0) || (request.SiteTransferBatchId > 0));
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			TransferRequest request = e.Target as TransferRequest;
			if (request != null)
			{
				if ((request.TransferBatchId > 0) || (request.SiteTransferBatchId > 0))
				{
					// This is a report about a transfer group.
					string selectFormula = string.Empty;

					// TransferBatchId wins when both IDs are positive, so IDs 12 and 7 select
					// batch 12. The site batch ID is used only when TransferBatchId is zero or
					// less.
					if (request.TransferBatchId > 0)
					{
						selectFormula = $"{{Transfers.TransferBatchId}} = {request.TransferBatchId}";
					}
					else
					{
						selectFormula = $"{{Transfers.SiteTransferBatchId}} = {request.SiteTransferBatchId}";
					}

					CmCrystal.PrintAReport("Transfer Batch.Rpt", global::ValviVik.Crystal.Interface.PrintCode.PRINT_ALL, selectFormula);
				}
			}
		}
	}
}
