/*
 * Shows a single Crib/Bin records tab. A repeat invoke selects the existing tab instead of opening
 * another, and the command is enabled for users with read access to either cribs or stations.
 */
using System.Windows.Forms;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using DevExpress.XtraTabbedMdi;

namespace ValviVik.CribMaster.UI.Commands
{
	internal class CribBinListCommand : UICommand
	{
		static int counter;

		public CribBinListCommand() : base("CribBinList", CribBinListCommand.Invoke, Enable) 
		{
		}

		private static void Invoke(object sender, InvokeEventArgs e)
		{
			// This tag is both what the lookup below searches for and what is stamped on the new
			// form, so the two must stay equal.
			var tag = "CribBinList";
			XtraMdiTabPage page = null;
			// An open tab with this tag is brought to the front, and the method stops without
			// creating a second copy.
			if ((page = UIController.FindMdiTabPage(tag)) != null)
			{
				UIController.MdiMgr.SelectedPage = page;
				return;
			}

			Control c = new CribBinsWithProperties();

			var form = UIController.AddTabbedControl(c, "Crib/Bin Records");
			// The tag is set after the form is added, and it is what lets a later invoke find this
			// page.
			form.Tag = tag;
		}

		private static void Enable(object sender, EnableEventArgs e)
		{
			// Read-only permission on either the crib or the station type is enough to enable the
			// command.
			e.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(ValviVik.CribMaster.Data.Crib), Csla.WORMapper.Util.PermissionType.ReadOnly)
				|| SecurityMgrProxy.HasObjectPermission(typeof(ValviVik.CribMaster.Data.STATION), Csla.WORMapper.Util.PermissionType.ReadOnly);
		}
	}
}
