using System;
using System.Windows.Forms;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.StartPageItems;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Opens the start page tab (or brings it forward).
    /// </summary>
    public class StartPageCommand : UICommand
    {
        public StartPageCommand()
            : base("StartPage", OnInvoke)
        {
            Description = "Start Page";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            UIController.AddTabbedControl(typeof(StartPageControl), "Start Page", e.Command, true);
        }
    }
}
