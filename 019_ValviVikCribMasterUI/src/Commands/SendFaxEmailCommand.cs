using ValviVik.CribMaster.UI.Forms;

namespace ValviVik.CribMaster.UI.Commands
{

	/// <summary>
	/// This command shows the form that allows sending written messages.
	/// </summary>
	public class SendFaxEmailCommand : UICommand
	{
		public SendFaxEmailCommand() : base("SendFaxEmail", OnInvoke)
		{
			Permissions = "Misc:Send Fax/EMail";
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			// The form is shown modally and then disposed after it closes.
			using (var f = new AdHocSendForm())
				f.ShowDialog();
		}
	}
}
