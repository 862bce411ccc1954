using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Changes the signed-on user: the current user is signed off (as Sign Off) and the sign-on
    /// panel takes another user (as Sign On New).
    /// </summary>
    public class ChangeUserCommand : UICommand
    {
        public ChangeUserCommand()
            : base("ChangeUser", OnInvoke)
        {
            Description = "Change Users";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            Dispatcher.CommandTable["SignOffUser"].Invoke(sender, null);
            Dispatcher.CommandTable["SignOnNewUser"].Invoke(sender, null);
        }
    }
}
