/*
 * Prints the employee checkout report for the employee whose ID is the command target.
 */
using ValviVik.CribMaster.Crystal;

namespace ValviVik.CribMaster.UI.Commands
{
	class PrintCheckedOutItemReportCommand : UICommand
	{
		public PrintCheckedOutItemReportCommand() :
			base("PrintCheckedOutItemReport", OnInvoke)
		{
			Description = "Print Checked Out Item Report";
			Permissions = "Reports:Employee Master";
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			// Doubling each single quote lets an ID such as ab'c sit inside the quoted literal of
			// the record selection formula.
			var empId = e.Target.ToString().Replace("'", "''");
			CmCrystal.PrintAReportIfExists("EmployeeCheckout.Rpt", global::ValviVik.Crystal.Interface.PrintCode.PRINT_ALL,
				$@"{{Employee.ID}} = '{empId}'");
		}
	}
}
