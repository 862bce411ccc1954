using System;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Creates a new bin (station) in the crib a menu names: the new bin, keyed in that crib,
    /// opens on its property page, as New Bin does.
    /// </summary>
    public class NewStationFromCribCommand : UICommand
    {
        public NewStationFromCribCommand()
            : base("NewStationFromCrib", OnInvoke, OnEnable)
        {
            Description = "New Bin";
            Permissions = "Crib/Bin:Add Crib/Bin";
        }

        private static void OnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = e.Target is Crib && e.Command.CheckStateAndPermissions(sender, e.Target);
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            var crib = e.Target as Crib;
            if (crib == null)
                return;
            STATION bin = STATION.Create(crib.CribMember);
            UIController.OpenPropertyPageInForm(typeof(STATION), bin);
        }
    }
}
