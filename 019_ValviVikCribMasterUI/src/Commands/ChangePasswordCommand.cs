/*
 * Lets the signed-in user change their password. The command is enabled only while a current user
 * exists. Invoking it loads that user's EMPLOYEE record and builds a PasswordChanger with
 * old-password verification turned on. It then shows the ChangePasswd dialog, set to save by
 * itself, centered on the screen.
 */
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;

namespace ValviVik.CribMaster.UI.Commands
{
    public class ChangePasswordCommand : UICommand
    {
        public ChangePasswordCommand()
            : base("ChangePasswordCommand", OnInvoke, OnEnable)
        {
            
        }

        public static void OnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = WxSystem.UserManager.CurrentUser != null;
        }
        public static void OnInvoke(object sender, InvokeEventArgs e)
        {
            EMPLOYEE employee = EMPLOYEE.Get(EMPLOYEE.GetCurrentUserId());
            // If no employee record matches the current user id, no dialog is shown.
            if (employee != null)
            {
                PasswordChanger changer = PasswordChanger.Create();
                changer.VerifyOldPassword = true;
                changer.Credential = WxCredential.Create(employee, false);
                changer.InstructionText = "Please confirm the old password (if necessary) and verify the new password";
                ChangePasswd f = new ChangePasswd(changer);
                f.AutoSave = true;
                f.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                using (f)
                {
                    f.ShowDialog();
                }
            }
        }
    }
}
