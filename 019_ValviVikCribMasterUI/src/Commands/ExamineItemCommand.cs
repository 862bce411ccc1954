using System;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Opens the property page of the item that a menu names (the item record or its number).
    /// </summary>
    public class ExamineItemCommand : UICommand
    {
        public ExamineItemCommand()
            : base("ExamineItem", OnInvoke)
        {
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // The target is the item record or its item number.
            var item = e.Target as INVENTRY;
            object key = (item != null) ? item.ItemNumber : e.Target;
            if (key != null)
            {
                Dispatcher.ExecuteCommand("PropertyPageByKey", sender, new PropertyPageViewByKeyCommand.CommandArgs(typeof(INVENTRY), key));
            }
        }
    }
}
