/*
 * Runs the send definition named AutoSend.Send through SendManager; no enable handler or
 * permissions are set here.
 */
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Commands
{
    public class AutoSendCommand : UICommand
    {
        public AutoSendCommand()
            : base("AutoSend", Invoke)
        {
        }

        public static void Invoke(object sender, InvokeEventArgs e)
        {
            SendManager.Send("AutoSend.Send");
        }
    }
}
