using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Signs the current user off.
    /// </summary>
    public class SignOffCommand : UICommand
    {
        public SignOffCommand()
            : base("SignOffUser", OnInvoke)
        {
            Description = "Sign Off";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            var user = WxSystem.UserManager.CurrentUser;
            if (user != null)
            {
                WxSystem.UserManager.LogOff(user, true);
            }
        }
    }
}
