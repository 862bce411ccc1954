using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Imports a file of batch transactions.
    /// </summary>
    public class ImportBatchFileCommand : UICommand
    {
        public ImportBatchFileCommand()
            : base("ImportBatchFile", OnInvoke)
        {
            Permissions = "Transaction:Batch Transactions";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // What this command does is not known from its callers; it says so.
            Dispatcher.ExecuteCommand("NotImplemented", sender, e.Target);
        }
    }
}
