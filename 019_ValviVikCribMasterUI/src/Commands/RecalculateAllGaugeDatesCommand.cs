using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
	public class RecalculateAllGaugeDatesCommand : UICommand
	{
		public RecalculateAllGaugeDatesCommand() : base("RecalculateAllGaugeDates", OnInvoke, OnEnable)
		{ }

		static void OnEnable(object sender, EnableEventArgs e)
		{
			// Enable the command when no other process is in the middle of updating the gauge dates.
			// Can't really test for other processes, so just make sure the current user can edit a gauge.
			e.Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Gauge:Edit Gauge");
		}

		/// <summary>
		/// Responds to the invoke event by performing the recalculation.
		/// </summary>
		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			// Use a view to allow the user to see the progress of the operation.
			var control = new RecalcAllGaugeDatesProgressControl();

			// Create modeless form
			XtraForm modelessForm = ControlFactory.CreateControlForm("Recalcing All Gauge Dates", control, false, false);
			// The form is resized to fit the progress control before it is shown.
			ControlFactory.AdjustFormForControlSize(modelessForm, control);
			// Allow the ProgressControl to inform this 'dialog' that it is time to close.
			control.Close += new EventHandler((a, b) =>
			{
				modelessForm.Close();
			});
			// Closing the form in any way, including by the user, stops the recalculation, and
			// this also runs when the control closes the form itself.
			modelessForm.FormClosing += new FormClosingEventHandler((a, b) =>
			{
				control.Stop();
			});

			// Show the Form, and Control
			UIController.ShowModelessDialog(modelessForm, modelessForm.Text, control);
		}
	}
}
