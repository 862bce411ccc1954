/*
 * Opens a tab for creating serial ID records for an inventory item, built from a creator for that
 * item's number, and keys the tab by command name and item number.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.PropertyPage;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.UI.PropertyPage.InventoryControls;

namespace ValviVik.CribMaster.UI.Commands
{
	class CreateSerialIdRecordsCommand : UICommand
	{
		public CreateSerialIdRecordsCommand()
			: base("CreateSerialIdRecordsCommand", OnInvoke, OnEnable)
		{ }

		/// <summary>
		/// The command does not depend on the target or on permissions, so it is never greyed out.
		/// </summary>
		public static void OnEnable(object sender, EnableEventArgs e)
		{
			// always be enabled
			e.Enabled = true;
		}

		public static void OnInvoke(object sender, InvokeEventArgs e)
		{
			// Targets that are not inventory items are ignored and nothing opens.
			INVENTRY item = e.Target as INVENTRY;
			if (item != null)
			{
				// For item number 1001 the key is "CreateSerialIdRecordsCommand:1001", so each
				// item gets its own key and two items do not share one.
				string key = string.Format("{0}:{1}", e.Command.CommandName, item.ItemNumber);
				// The control and its record creator are passed as a factory lambda, not built
				// here.
				UI.Mdi.UIController.AddTabbedControl(
					() => new CreateSerialIdRecords(MultipleSerialRecordCreator.Create(item.ItemNumber)), "Create Serial ID Records", key);
			}
		}
	}
}
