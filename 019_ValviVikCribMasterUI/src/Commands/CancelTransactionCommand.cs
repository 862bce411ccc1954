/*
 * Cancels a TRANS after the user confirms. OnEnable allows the command only for a transaction
 * whose IsCancelAllowed returns true. OnInvoke builds a TransactionCanceller from a clone of the
 * transaction. When validation passes it saves the canceller and refreshes the original
 * transaction. Otherwise it hands a clone to the ReturnPartOfTransaction command, if that command
 * reports itself enabled.
 */
using Csla.WORMapper;
using Csla.WORMapper.Validation;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.Managers;
using IssueManager = ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Commands
{
    public class CancelTransactionCommand : UICommand
    {
        public CancelTransactionCommand()
            : base("CancelTransactionCommand", OnInvoke, OnEnable)
        {
            this.Permissions = "Transaction:Issue Items";
        }

        public static void OnEnable(object sender, EnableEventArgs e)
        {
            if (e.Target is TRANS)
            {
                TRANS trans = (TRANS)e.Target;                
                e.Enabled = trans.IsCancelAllowed();
            }
            else
            {
                e.Enabled = false;
            }
        }

        public static void OnInvoke(object sender, InvokeEventArgs e)
        {
            if (e.Target is TRANS)
            {
                var aTransaction = (TRANS)e.Target;
                // The transaction number is passed as an argument for the confirmation message
                // resource.
                if (WxMessageBox.Show(BOL.Properties.Resources.IDS_AREYOUSUREYOUWANTTOCANCEL, MessageBoxButtons.YesNo, aTransaction.Transnumber) == DialogResult.Yes)
                {
                    IssueManager.TransactionCanceller canceller = IssueManager.TransactionCanceller.Create(aTransaction.Clone());
                    // ShowWarningsOrErrors is given the canceller and its validity flag. A true
                    // result leads to saving, and false leads to the partial-return fallback.
                    if (UI.Util.ExceptionHelper.ShowWarningsOrErrors(canceller, canceller.IsValid))
                    {
                        canceller = canceller.Save();
                        // Refresh is applied to the original transaction object, not the clone
                        // handed to the canceller.
                        TRANS.Refresh(aTransaction);
                    }
                    else
                    {
                        // The fallback runs only when the dispatcher reports
                        // ReturnPartOfTransaction enabled for this sender and transaction.
                        if (Dispatcher.IsEnabled("ReturnPartOfTransaction", sender, aTransaction))
                        {
                            Dispatcher.ExecuteCommand("ReturnPartOfTransaction", sender, aTransaction.Clone());
                        }
                    }
                }
            }
        }
    }
}
