/*
 * Opens the database cross-reference check in a tab under the "Database Utilities" permission. It
 * wires the control and the tab form so that closing either one ends the check.
 */
using System.Windows.Forms;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.UI.Commands
{
	public class CrossReferenceCheckCommand : UICommand
	{
		public CrossReferenceCheckCommand()
			: base("CrossReferenceCheck", Invoke, Enable)
		{
			// Access is governed by this permission string, not by the enable handler, which
			// always returns true.
			this.Permissions = "Database Utilities:Schema/Cross-Reference Check";
		}

		public static void Enable(object sender, UICommand.EnableEventArgs e)
		{
			e.Enabled = true;
		}

		public static void Invoke(object sender, UICommand.InvokeEventArgs e)
		{
			CrossRefCheckingControl c = new CrossRefCheckingControl();
			var form = UIController.AddTabbedControl(c, @"Database Cross-reference Check");
			// The control's own Close request closes the hosting tab form.
			c.Close += (a, b) =>
			            	{
			            		form.Close();
			            	};

			// Closing the form by any route stops the running check first.
			form.FormClosing += (a, b) =>
			                    	{
			                    		c.Stop(null);
			                    	};
		}
	}
}
