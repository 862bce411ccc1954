using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using Csla.WORMapper;

namespace ValviVik.CribMaster.UI.Commands
{
	public class BinToReworkCommand : UICommand
	{
		/// <summary>
		/// Constructor requires the UI verb (command text).
		/// </summary>
		public BinToReworkCommand() : base("BinToRework", OnInvoke, DefaultOnEnable)
		{
			Description = "Bin To Pending Rework";
		}

		/// <summary>
		/// Responds to the invoke event by showing the a new tabbedcontrol with the option to move parts from one bin to pending rework.
		/// </summary>
		/// <param name="e">Its Target may contain the station to start from.</param>
		public static void OnInvoke(object sender, InvokeEventArgs e)
		{
			var station = e.Target as STATION;
			// A station that is loaded as a child is fetched again on its own first, so the
			// control starts from current data. A null or non-station target passes through as
			// null.
			if (station != null && ((IChild)station).IsChild)
			{
				station = station.Refresh();
			}

			var control = new BinToReworkControl(station);
			var tab = UIController.AddTabbedControl(control, "Bin To Pending Rework");
			// The tab closes itself when the control reports that it is Done.
			control.Done += (a, b) =>
			{
				tab.Close();
			};
		}
	}
}
