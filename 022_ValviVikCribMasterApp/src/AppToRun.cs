using System.Windows.Forms;

namespace ValviVik.CribMaster.App
{
    /// <summary>Runs the client: the main window's message loop until it closes.</summary>
    internal class AppToRun
    {
        public void RunApplication()
        {
            Application.Run(new RibbonFormAlt1());
        }
    }
}
