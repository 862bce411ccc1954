using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Commands
{
	class PrintRequestCommand : UICommand
	{
		public PrintRequestCommand() : base("PrintRequestCommand", OnInvoke, OnEnable)
		{
			Description = "Print Request";
			Permissions = "Reports:Request";
		}

		private static void OnEnable(object sender, EnableEventArgs e)
		{
			// The target can be either a Request or its number as an int.
			e.Enabled = (e.Target is Request) || (e.Target is int);
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			int reqNo;
			// Any target other than a Request is unboxed as an int, which relies on the check done
			// in OnEnable.
			if (e.Target is Request)
				reqNo = ((Request)e.Target).ReqNo;
			else
				reqNo = (int)e.Target;

			CmCrystal.PrintOneRecordReport(
				"Request.Rpt", // Crystal report file path
				"Request.ReqNo", // Crystal report package primary key id
				reqNo, // keyId for selecting specific Crystal report row.
				global::ValviVik.Crystal.Interface.PrintCode.PRINT_ALL); // Crystal report print disposition.
		}
	}
}
