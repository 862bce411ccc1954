/*
 * Opens a "Created POs" report tab that prints a range of purchase orders. The range comes from
 * the target: either a Purchaser's first and last PO numbers, or a list of PO IDs. Apart from the
 * range, the tab is set up the same way as in the approved-PO print command.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
	class PrintCreatedPOsCommand : UICommand
	{
		public PrintCreatedPOsCommand() : base("PrintCreatedPOs", OnInvoke)
		{
			Permissions = "Purchasing:Print Purchase Orders";
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			var tab = new RangerButtonsControl();
			var po = new RptPOControl();

			var ranger = RangerBO.Create();
			ranger.RptDialog = RptDlg.DL_POPRINT;

			if (e.Target is Purchaser)
			{
				var processor = e.Target as Purchaser;
				ranger.StartingPONumber = processor.FirstPoNumber;
				ranger.EndingPONumber = processor.LastPoNumber;
			}
			else if (e.Target is IList<int>)
			{
				var ids = e.Target as IList<int>;
				// Uses the first and last list entries as the bounds, so IDs 101, 102, 105 give
				// the range 101 to 105. An empty list, or any other target, leaves the range as
				// RangerBO.Create set it.
				if (ids.Count > 0)
				{
					ranger.StartingPONumber = ids[0];
					ranger.EndingPONumber = ids[ids.Count - 1];
				}
			}

			tab.GeneralPage.Controls.Add(po);
			tab.SetRangerBO(ranger);

			tab.HideExecuteButton();
			tab.HideScheduleButton();
			tab.AddTabsWithSchedule("");
			tab.RemoveScheduleTab();
			tab.HideTabHeader();

			UIController.AddTabbedControl(tab, "Created POs");
		}

	}
}
