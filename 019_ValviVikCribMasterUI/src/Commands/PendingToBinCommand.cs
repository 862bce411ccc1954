using System.Windows.Forms;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
	public class PendingToBinCommand : UICommand
	{
		/// <summary>
		/// Constructor 
		/// </summary>
		public PendingToBinCommand() :
				base("PendingToBin", OnInvoke, DefaultOnEnable)
		{ }

		/// <summary>
		/// Responds to the invoke event by showing a new tabbedcontrol with the option to move parts from pending rework into a bin.
		/// </summary>
		public static void OnInvoke(object sender, InvokeEventArgs e)
		{
			// This command ignores the target, and the control starts with no station chosen.
			var control = new PendingToBinControl();
			var tab = UIController.AddTabbedControl(control, "Pending Rework to Bin");
			// The tab closes itself when the control reports that it is Done.
			control.Done += (a, b) =>
			{
				tab.Close();
			};
		}
	}
}
