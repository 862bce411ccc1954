/*
 * Lets the user choose a different lot number for a TRANS. OnEnable requires three things: a
 * transaction type other than XTRAN, lot transaction info for that type with a non-empty
 * description, and an inventory item that tracks lot numbers. OnInvoke shows SelectLotNumberForm
 * preset to the current lot. On OK with a non-zero choice, it adjusts the lot through
 * LotNumberManager and reloads the transaction.
 */
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Commands 
{
    public class ChangeTransactionLotNumber : UICommand
    {
        public ChangeTransactionLotNumber()
            : base("ChangeTransactionLotNumber", Invoke, OnEnable)
        {
            this.Permissions = "Transaction:Issue Items";
        }

        public static void OnEnable(object sender, EnableEventArgs e)
        {
            bool enabled = false;
            if (e.Target is TRANS)
            {
                TRANS trans = (TRANS)e.Target;
                if (trans.TypeDescription != "XTRAN" && !string.IsNullOrEmpty(LotNumber.GetLotTransInfo(trans.TypeDescription).TypeDescription))
                {
                    if (trans.InventoryObject != null)
                    {
                        // A transaction without an inventory object stays disabled, because this
                        // check sits inside the null test.
                        if (trans.InventoryObject.TrackLotNumber)
                        {
                            enabled = true;
                        }
                    }
                }
            }
            e.Enabled = enabled;
        }

        private static void Invoke(object sender, InvokeEventArgs e)
        {
            TRANS trans = e.Target as TRANS;
            SelectLotNumberForm form = new SelectLotNumberForm(trans.Item);
            form.LotNo = trans.LotNo;
            using (form)
            {
                form.StartPosition = FormStartPosition.CenterParent;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // A null or 0 lot from the form counts as no choice, so the transaction is
                    // left unchanged.
                    if (form.LotNo.GetValueOrDefault(0) != 0)
                    {
                        LotNumberManager.AdjustLotNumber(trans, form.LotNo.GetValueOrDefault());
                        TRANS.Refresh(trans);
                    }
                }
            }
        }
    }
}
