/*
 * Opens an "Approved POs" report tab for printing purchase orders. A RangerBO holds the PO-print
 * dialog choice and a selection formula. The tab gets the PO report control on its general page,
 * and its execute and schedule controls are hidden before it is shown.
 */
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
	class PrintApprovedPOsCommand : UICommand
	{
		public PrintApprovedPOsCommand() :
			base("PrintApprovedPOs", OnInvoke)
		{ Permissions = "Purchasing:Print Purchase Orders"; }

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			var tab = new RangerButtonsControl();
			var po = new RptPOControl();

			var ranger = RangerBO.Create();

			ranger.RptDialog = RptDlg.DL_POPRINT;
			// Limits the report to POs whose approver is the logged-in employee and whose status
			// number is 5.
			ranger.SomeSelectionFormula = $"POApproverID = '{EMPLOYEE.GetCurrentUserId()}' AND PO.POSTATUSNO = 5";

			tab.GeneralPage.Controls.Add(po);
			tab.SetRangerBO(ranger);

			tab.HideExecuteButton();
			tab.HideScheduleButton();
			tab.AddTabsWithSchedule("");
			tab.RemoveScheduleTab();
			tab.HideTabHeader();

			UIController.AddTabbedControl(tab, "Approved POs");
		}

	}
}
