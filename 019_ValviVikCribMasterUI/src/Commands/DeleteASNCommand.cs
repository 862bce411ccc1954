/*
 * Deletes an ASN record. Unsaved ASNs are only removed from their list. Saved ones pass a
 * delete-constraint check and one Yes/No prompt, and then get a delete-confirmation tab. Open ASN
 * items change the wording of that prompt but do not add a second one.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using Csla.Core;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
	public class DeleteASNCommand : UICommand
	{
		public DeleteASNCommand() : base("DeleteASNRecord", OnInvoke, OnEnable)
		{
			this.AutoSaveActivePage = false;
			this.Description = "Delete";
		}

		/// <summary>
		/// Disabled with no target. A new object can always be discarded, and a saved one needs
		/// edit permission.
		/// </summary>
		public static void OnEnable(object sender, EnableEventArgs e)
		{
			if (e.Target == null)
			{
				e.Enabled = false;
				return;
			}

			var target = e.Target as ITrackStatus;
			if (target != null && target.IsNew)
			{
				e.Enabled = true;
				return;
			}

			e.Enabled = SecurityMgrProxy.HasObjectPermission(e.Target, PermissionType.Edit);
		}

		public static void OnInvoke(object sender, InvokeEventArgs e)
		{
			// Only ASN targets are handled; anything else returns without doing anything.
			if ((e.Target as ASN) == null) return;
			var asn = (ASN)e.Target;
			if (e.Target is BusinessBase)
			{
				var b = (BusinessBase)e.Target;
				// An unsaved ASN has no stored record, so it is removed from its parent list, and
				// the method throws if that fails.
				if (b.IsNew)
				{
					if (!CslaListHelper.RemoveFromList(b))
					{
						throw new InvalidOperationException("Cannot delete unsaved object");
					}
					return;
				}
			}

			// If the constraint check fails, the method returns before any prompt is shown.
			if(!ExceptionHelper.CheckDeleteConstraints(e.Target))return;


			var message = string.Empty;
			var checkedAndDelete = false;
			// With open items, answering Yes here counts as the confirmation and skips the
			// ordinary prompt below; No ends the delete.
			if (asn.OpenASNRecords)
			{
				
				message = string.Format("There are still open ASN item(s) on ASN : '{0}'. Do you want to delete the ASN anyway?",asn.ASNID);
				var result = WxMessageBox.Show(message,MessageBoxButtons.YesNo,MessageBoxIcon.Hand);
				if (result == DialogResult.Yes)
				{
					checkedAndDelete = true;
				}
				else
				{
					return;
				}
			}
			if(!checkedAndDelete)
			message = string.Format("Do you want to Delete ASN/PO ACK with ASNID:'{0}'", asn.ASNID);

			if (checkedAndDelete || WxMessageBox.Show(message, MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
			{
				
					// The actual deletion happens inside the confirmation control, and its Done
					// event closes the tab.
					var control = new DeleteRecordConfirmation {Target = e.Target};
					Form f = UIController.AddTabbedControl(control, control.Text);

					control.Done += (a, b) => f.Close();
			}
			
		}
	}
}
