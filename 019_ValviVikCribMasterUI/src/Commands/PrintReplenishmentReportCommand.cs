/*
 * Previews the replenishment report for the transfers ordered together with one replenish-type
 * request. After the user confirms, the request's row is reloaded by Counter. Its order date and
 * time then build the Crystal selection formula.
 */
using System.Text;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Commands
{
	class PrintReplenishmentReportCommand : UICommand
	{
		public PrintReplenishmentReportCommand() : base("PrintReplenishmentReport", OnInvoke, OnEnable)
		{ }

		private static void OnEnable(object sender, EnableEventArgs e)
		{
			e.Enabled = (e.Target is TransferRequest request) && request.TransferType == Transfers.TransferTypes.REPLENISH;
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			var request = e.Target as TransferRequest;
			if (WxMessageBox.Show(Resources.IDS_PRINTOPENREPLENISHMENTREPORT,
													MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
				DialogResult.Yes)
			{
				// If no row matches the Counter, nothing is printed.
				var row = Transfers.GetFirst("Counter = {0}", string.Empty, request.Counter);
				if (row != null)
				{
					var selectFormula = new StringBuilder();
					var theDate = "Date(0,0,0)";
					// Sets a one-day window from the order day up to the next day. The "yyy"
					// format writes the full year, so the bound reads Date(year,month,day). A
					// missing DateOrdered leaves both bounds at Date(0,0,0).
					if (row.DateOrdered != null)
						theDate = $"Date({row.DateOrdered.Value.ToString("yyy,M,d")})";
					selectFormula.AppendFormat("{{Transfers.DateOrdered}} >= {0}", theDate);

					var nextDay = "Date(0,0,0)";
					if (row.DateOrdered != null)
					{
						var final = row.DateOrdered.Value.AddDays(1.0);
						nextDay = $"Date({final.ToString("yyy,M,d")})";
					}

					// Matching TimeOrdered and the REPLENISH type narrows that day to transfers
					// entered at the same time.
					selectFormula.AppendFormat(" AND {{Transfers.DateOrdered}} < {0} AND ", nextDay);
					selectFormula.AppendFormat("{{Transfers.TimeOrdered}} = '{0}' AND ", row.TimeOrdered);
					selectFormula.AppendFormat("{{Transfers.TransferType}} = {0}", (int)Transfers.TransferTypes.REPLENISH);

					CmCrystal.PrintAReport("KitRepl.Rpt", global::ValviVik.Crystal.Interface.PrintCode.PRINT_PREVIEW, selectFormula.ToString());
				}
			}

		}
	}
}
