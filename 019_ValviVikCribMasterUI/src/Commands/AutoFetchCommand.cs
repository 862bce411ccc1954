/*
 * Runs the fetch definition named AutoFetch.Fch through FetchManager; no enable handler or
 * permissions are set here.
 */
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Commands
{
    public class AutoFetchCommand : UICommand
    {
        public AutoFetchCommand()
            : base("AutoFetch", Invoke)
        {
        }

        public static void Invoke(object sender, InvokeEventArgs e)
        {
            FetchManager.Fetch("AutoFetch.Fch");
        }
    }
}
