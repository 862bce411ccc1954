/*
 * General delete command. New objects are dropped from their lists. Objects with foreign-key rules
 * get a constraint check and a confirmation tab. Any other target is removed from its list with no
 * prompt.
 */
using System;
using System.Windows.Forms;
using Csla.Core;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
	public class DeleteObjectCommand : UICommand
	{
		public DeleteObjectCommand()
			: base("DeleteObjectRecord", OnInvoke, OnEnable)
		{
			this.AutoSaveActivePage = false;
			this.Description = "Delete";
		}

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
			}
			else
			{
				e.Enabled = SecurityMgrProxy.HasObjectPermission(e.Target, PermissionType.Edit);
			}
			// A target equal to the "OVERRIDEDELETE" value in the local context is enabled even
			// without edit permission.
			if (!e.Enabled && e.Target != null && e.Target.Equals(Csla.WORMapper.AutoLocalContext<object>.GetCurrent("OVERRIDEDELETE")))
			{
				e.Enabled = true;
			}
		}

		public static void OnInvoke(object sender, InvokeEventArgs e)
		{
			if (e.Target is BusinessBase)
			{
				var b = (BusinessBase)e.Target;
				if (b.IsNew)
				{
					if (!CslaListHelper.RemoveFromList(b))
					{
						throw new InvalidOperationException("Cannot delete unsaved object");
					}
					// Returning here keeps a new object from reaching the constraint check or the
					// confirmation tab.
					return;
				}
			}

			if(e.Target is IForeignKeyRules)
			{
				if (!ExceptionHelper.CheckDeleteConstraints(e.Target)) return;

				var control = new DeleteRecordConfirmation {Target = e.Target};
				var form = UIController.AddTabbedControl(control, control.Text);

				// The confirmation tab closes itself once its control reports Done.
				control.Done += (a, b) => form.Close();
				return;
			}
			// Targets without foreign-key rules are removed with no confirmation, and the removal
			// result is not checked.
			CslaListHelper.RemoveFromList(e.Target);
		}
	}
}
