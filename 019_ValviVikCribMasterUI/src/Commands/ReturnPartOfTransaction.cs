/*
 * Command for returning part of a transaction. It is enabled only for a TRANS of type ISSUE whose
 * IsCancelAllowed is true. Invoking it dispatches the NotImplemented command with the same sender.
 */
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Commands
{
    public class ReturnPartOfTransaction : UICommand
    {
        public ReturnPartOfTransaction()
            : base("ReturnPartOfTransaction", Invoke, OnEnable)
        {            
            this.Permissions = "Transaction:Issue Items";
        }

        public static void OnEnable(object sender, EnableEventArgs e)
        {
            if (e.Target is TRANS)
            {
                TRANS trans = (TRANS)e.Target;              
                // CancelTransactionCommand falls back to this command only when this check passes,
                // so both conditions must hold for that path.
                e.Enabled = trans.IsCancelAllowed() && trans.TypeDescription == "ISSUE";
            }
            else
            {
                e.Enabled = false;
            }
        }

        private static void Invoke(object sender, InvokeEventArgs e)
        {
            Dispatcher.ExecuteCommand("NotImplemented", sender);
        }
    }
}
