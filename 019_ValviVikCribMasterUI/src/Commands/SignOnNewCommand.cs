using System;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Signs a new user on: the sign-on panel (UserLoginControl) takes the employee ID and password
    /// of a credential, and the user manager logs the employee on once the credential is valid; a
    /// wrong password is refused and the panel stays open. An employee ID given as the target is
    /// filled in.
    /// </summary>
    public class SignOnNewCommand : UICommand
    {
        public SignOnNewCommand()
            : base("SignOnNewUser", OnInvoke)
        {
            Description = "Sign On";
            // it is how someone comes to be signed on
            RequiresLoggedInUser = false;
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            WxCredential credential = WxCredential.Create(null, false);
            // a caller that knows who signs on (the remote station's badge) passes the employee ID
            if (e.Target is string)
                credential.UserID = (string)e.Target;
            using (var login = new UserLoginControl { Dock = DockStyle.Fill })
            using (var form = new Form { Text = "Sign On", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false })
            {
                var okButton = new Button { Text = "OK" };
                var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
                buttons.Controls.Add(cancelButton);
                buttons.Controls.Add(okButton);
                form.ClientSize = new System.Drawing.Size(Math.Max(login.Width, 300), login.Height + buttons.PreferredSize.Height);
                form.Controls.Add(login);
                form.Controls.Add(buttons);
                form.AcceptButton = okButton;
                form.CancelButton = cancelButton;
                login.SetControlData(credential);
                okButton.Click += (s, args) =>
                {
                    // both read before either is set: setting one redraws the panel from the credential
                    string userID = login.UserID, passwd = login.Passwd;
                    credential.UserID = userID;
                    credential.Passwd = passwd;
                    if (WxSystem.UserManager.Login(credential) == null)
                    {
                        ExceptionHelper.ShowBrokenObjectErrors(credential);
                        return;
                    }
                    login.SaveApplicationRole();
                    form.DialogResult = DialogResult.OK;
                };
                form.ShowDialog();
            }
        }
    }
}
