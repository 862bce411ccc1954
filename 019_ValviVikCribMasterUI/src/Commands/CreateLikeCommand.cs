/*
 * Copies an inventory item through CreateLikeControl shown in a modal form. Enable checks only
 * that some target exists and that the user may create INVENTRY objects. Invoke returns early
 * unless the target is an INVENTRY.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Controls;


namespace ValviVik.CribMaster.UI.Commands
{
    public class CreateLikeCommand : UICommand
    {
        public CreateLikeCommand()
            : base("CreateLike", Invoke, Enable)
        {
        }

        private static void Enable(object sender, EnableEventArgs e)
        {
            e.Enabled = e.Target != null && SecurityMgrProxy.HasObjectPermission(typeof(INVENTRY), Csla.WORMapper.Util.PermissionType.Create);
        }

        private static void Invoke(object sender, InvokeEventArgs e)
        {
            INVENTRY item = e.Target as INVENTRY;
            if (item == null)
            {
                return;
            }

            // The form owns the control and is disposed by the using block once the dialog closes.
            XtraForm x = ControlFactory.CreateControlForm("Copy Inventory Item", new CreateLikeControl(item), true);
            using (x)
            {
                x.ShowDialog();
            }
        }
    }
}
