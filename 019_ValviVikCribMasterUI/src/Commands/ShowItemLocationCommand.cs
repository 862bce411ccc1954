using System;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Lists the crib bins of the item that a menu names (the item record or its number).
    /// </summary>
    public class ShowItemLocationCommand : UICommand
    {
        public ShowItemLocationCommand()
            : base("ShowItemLocation", OnInvoke)
        {
            Description = "Show Item Location";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            var item = e.Target as INVENTRY;
            object itemNumber = (item != null) ? item.ItemNumber : e.Target;
            if (itemNumber != null)
            {
                Dispatcher.ExecuteCommand("CribBinList", sender, itemNumber);
            }
        }
    }
}
