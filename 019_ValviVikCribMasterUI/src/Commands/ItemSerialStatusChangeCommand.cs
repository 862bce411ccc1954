using System;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.ContextMenus;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Changes the status of a serial ID to the status a Set Status menu item names: the change
    /// is shown for the user to confirm and then saved.
    /// </summary>
    public class ItemSerialStatusChangeCommand : UICommand
    {
        public ItemSerialStatusChangeCommand()
            : base("ItemSerialStatusChangeCommand", OnInvoke)
        {
            Description = "Set Serial ID Status";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            var args = e.Target as StatusMenuItemArgs;
            if (args == null || args.ItemSerial == null || args.SerialStatusTransition == null)
                return;

            StatusSetter setter = StatusSetter.Create(args.ItemSerial.SerialID, args.SerialStatusTransition.ToStatus);
            using (var form = new StatusChangeForm(setter, true, args.ForceSave.GetValueOrDefault(false), true))
            {
                if (form.ShowDialog() != DialogResult.Yes)
                    return;
            }
            if (ExceptionHelper.ShowWarningsOrErrors(setter))
            {
                setter.Save();
                UIController.RefreshCurrentMDIPage();
            }
        }
    }
}
