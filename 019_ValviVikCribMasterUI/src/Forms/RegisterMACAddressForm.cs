using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.UI
{
	/// <summary>
	/// Registers this workstation with the data portal's server when the server refuses it: an
	/// employee with the right permissions registers the machine's network address; the token the
	/// server returns is kept in the executable's .RDC file (read at start-up) and used at once.
	/// </summary>
	public class RegisterMACAddressForm : XtraForm
	{
		private readonly TextEdit _employeeEdit = new TextEdit();
		private readonly string _macAddress = Network.GetDefaultMACAddress();

		public RegisterMACAddressForm()
		{
			Text = "Register this workstation";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new Size(380, 130);

			var addressLabel = new LabelControl { Text = "Network address: " + _macAddress, Location = new Point(12, 12), Width = 350 };
			var employeeLabel = new LabelControl { Text = "Employee ID:", Location = new Point(12, 45) };
			_employeeEdit.Location = new Point(110, 42);
			_employeeEdit.Width = 255;

			var register = new SimpleButton { Text = "Register", Location = new Point(200, 90) };
			var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(285, 90) };
			register.Click += Register_Click;
			AcceptButton = register;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { addressLabel, employeeLabel, _employeeEdit, register, cancel });
		}

		private void Register_Click(object sender, EventArgs e)
		{
			try
			{
				RegisterDataPortalClient registration = RegisterDataPortalClient.NewRegistration(_employeeEdit.Text, _macAddress).Save();
				string filename = Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".RDC");
				File.WriteAllText(filename, registration.Token);
				Csla.ApplicationContext.ClientContext["RDC"] = registration.Token;
				Csla.ApplicationContext.ClientContext["RDCA"] = _macAddress;
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ValviVik.CribMaster.UI.Util.ExceptionHelper.ShowFriendlyException(ex, "Registration failed");
			}
		}
	}
}
