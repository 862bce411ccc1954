/*
 * Deletes child business objects from their parent lists. New objects are removed at once. Saved
 * ones first pass a constraint check and then a modal confirmation dialog, whose delete event
 * calls back into the same removal routine.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Csla.Core;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
	public partial class DeleteChildObjectCommand : UICommand
	{
		public DeleteChildObjectCommand()
			: base("DeleteChildObjectCommand", OnInvoke, OnEnable)
		{
			this.AutoSaveActivePage = false;
		}

		/// <summary>
		/// The handler is attached only while the dialog is open. The finally block detaches it
		/// even if showing the dialog throws, so the control keeps no reference to it.
		/// </summary>
		public static void ShowDeleteConfirmation(object target, DoProcessingEventHandler handler)
		{
			// Unsaved objects skip the constraint check and the dialog and are removed directly.
			if(target is Csla.Core.BusinessBase)
			if(((Csla.Core.BusinessBase)target).IsNew)
			{
				DoDelete(target);
				return;
			}

			if (!ExceptionHelper.CheckDeleteConstraints(target)) return;
			var ctrl = new DeleteRecordConfirmation { Target = target };

			try
			{
				ctrl.OnDeleteTarget += handler;
				XtraForm form = ControlFactory.CreateControlForm("Delete Confirmation", ctrl, true, true);
				// The dialog is sized to half the main form's screen working area; 1920×1040 gives
				// 960×520.
				form.Size = new System.Drawing.Size(Screen.GetWorkingArea(UIController.MainForm).Width / 2, Screen.GetWorkingArea(UIController.MainForm).Height / 2);
				using (form)
				{
					form.ShowDialog();
				}
			}
			finally
			{
				ctrl.OnDeleteTarget -= handler;
			}
		}

		/// <summary>
		/// A child object can be deleted when it is new, or when the user may edit it.
		/// </summary>
		public static void OnEnable(object sender, EnableEventArgs e)
		{
			var b = e.Target as Csla.Core.BusinessBase;
			e.Enabled = b != null && (b.IsNew || SecurityMgrProxy.HasObjectPermission(b, PermissionType.Edit));
		}

		public static void OnInvoke(object sender, InvokeEventArgs e)
		{
			var b = e.Target as Csla.Core.BusinessBase;
			if (b != null)
			{
				if (b.IsNew)
				{
					DoDelete(b);
				}
				else
				{
					// Saved objects go through the dialog, and removal happens only when the
					// dialog raises its delete event.
					DeleteChildObjectCommand.ShowDeleteConfirmation(b, 
						new DoProcessingEventHandler(c_OnDeleteTarget));
				}
			}
		}

		private static void c_OnDeleteTarget(object sender, DoProcessingEventArgs args)
		{
			DoDelete(args.DataSource);
			// Setting Handled tells the confirmation control that the delete was done here.
			args.Handled = true;
		}

		/// <summary>
		/// Objects that are not business objects are ignored. A failed removal throws rather than
		/// leaving the object in place silently.
		/// </summary>
		private static void DoDelete(object obj)
		{
				if (obj is Csla.Core.BusinessBase)
				{
					if (!CslaListHelper.RemoveFromList((Csla.Core.BusinessBase)obj))
					{
						throw new InvalidOperationException("Unable to remove unsaved object from parent list");
					}
				}
		}
	}
}
