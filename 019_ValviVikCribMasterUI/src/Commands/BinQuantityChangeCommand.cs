/*
 * Lets the user adjust the stock quantity of one or more bins. OnEnable checks the command's
 * permissions against the crib of whatever target it is given; a STATION target is instead enabled
 * only when it has an inventory item and is not serialized. OnInvoke turns its target (bin ids,
 * argument objects, a single bin or a changer) into a list of STATION objects. For each bin it
 * builds or reuses a BinQuantityChanger and shows the ChangeBinQuantity dialog. Each confirmed
 * change is either saved at once or attached to the bin for a later save. After a "yes to all"
 * answer, the last confirmed settings are copied to the following bins, and the dialog is skipped
 * while they stay valid.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using Csla.WORMapper.Validation;

using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Commands
{    
    class BinQuantityChangeCommand : UICommand
    {
        public BinQuantityChangeCommand()
            : base("BinQuantityChangeCommand", OnInvoke, OnEnable)
        {
            // OnEnable passes this string to SecurityManager.Global.UserHasPermissions for each
            // target's crib.
            this.Permissions  = "Transaction:Stock Adjustments,Cycle Counting:Adjust Bins";
            this.Description = "Adjust Bin Count";
            this.AutoSaveActivePage = false;
        }

        public static void OnEnable(object sender, EnableEventArgs e)
        {
            // A target of any other type falls through all branches and leaves the command
            // disabled.
            bool enabled = false;
            if (e.Target is STATION)
            {
                STATION cribBin = (STATION)e.Target;
                // For a single bin object only the item and serialization are checked, not the
                // user's permissions.
                enabled = (cribBin.InventoryItem != null) && !cribBin.IsSerialized;
            }
            else if (e.Target is string)
            {
                enabled = SecurityManager.Global.UserHasPermissions(e.Command.Permissions, STATION.CribOf(e.Target.ToString()));
            }
            else if (e.Target is IList<string>)
            {
                var cribIds = e.Target as IList<string>;
                // Every crib in the list must pass, and the loop stops at the first failure; an
                // empty list leaves the command disabled.
                foreach (string cribid in cribIds)
                {
                    enabled = SecurityManager.Global.UserHasPermissions(e.Command.Permissions, STATION.CribOf(cribid));
                    if(!enabled)
                        break;
                }
            }
            else if (e.Target is IList<BinQuantityChangerArgs>)
            {
                var cribIds = e.Target as IList<BinQuantityChangerArgs>;
                foreach (var cribid in cribIds)
                {
                    // Here the argument object itself is passed to the permission check instead of
                    // a crib looked up from an id.
                    enabled = SecurityManager.Global.UserHasPermissions(e.Command.Permissions, cribid);
                    if (!enabled)
                        break;
                }
            }
            else if (e.Target is BinQuantityChangerArgs)
            {
                enabled = SecurityManager.Global.UserHasPermissions(e.Command.Permissions, e.Target);
            }
            else if (e.Target is BinQuantityChanger)
            {
                enabled = SecurityManager.Global.UserHasPermissions(e.Command.Permissions, STATION.CribOf(((BinQuantityChanger)e.Target).CribBin));
            }
            
            e.Enabled = enabled;
        }
        public static void OnInvoke(object sender, InvokeEventArgs e)
        {
            List<STATION> cribBins = new List<STATION>();
            // When true, each confirmed changer is saved at once; otherwise it is stored on the
            // bin's BinQuantityChanger for a later save.
            bool autoSave = false;

            if (e.Target is IList<string>)
            {
                // Ids that STATION.Get cannot resolve are skipped without any message.
                foreach (string cribbinId in e.Target as IList<string>)
                {
                    STATION cribBin = STATION.Get(cribbinId);
                    if (cribBin != null)
                    {
                        cribBins.Add(cribBin);
                    }
                }
            }
            else if (e.Target is IList<BinQuantityChangerArgs>)
            {
                foreach (BinQuantityChangerArgs aBinQuantityChanger in e.Target as IList<BinQuantityChangerArgs>)
                {
                    // Each argument overwrites autoSave, so the AutoSave value of the last
                    // argument in the list applies to all bins.
                    autoSave = aBinQuantityChanger.AutoSave;
                    STATION cribBin = STATION.Get(aBinQuantityChanger.CribBin);
                    if (cribBin != null)
                    {
                        cribBin.BinQuantityChanger = BinQuantityChanger.Create(cribBin, aBinQuantityChanger.NewQuantity);
                        cribBins.Add(cribBin);
                    }
                }
            }
            else if (e.Target is BinQuantityChangerArgs)
            {
                BinQuantityChangerArgs args = (BinQuantityChangerArgs)e.Target;
                autoSave = args.AutoSave;
                STATION cribBin = STATION.Get(args.CribBin);
                if (cribBin != null)
                {
                    cribBin.BinQuantityChanger = BinQuantityChanger.Create(cribBin, args.NewQuantity);
                    cribBins.Add(cribBin);
                }
            }
            else if (e.Target is STATION)
            {
                STATION cribBin = e.Target as STATION;
                // Bins that are not new go through STATION.Refresh before use; new bins are used
                // as they are.
                if (!cribBin.IsNew)
                {
                    STATION.Refresh(cribBin);
                }
                cribBins.Add(cribBin);
            }
            else if (e.Target is string)
            {
                STATION cribBin = STATION.Get(e.Target);
                if (cribBin != null)
                {
                    cribBins.Add(cribBin);
                }
                // A single bin id always saves its change at once.
                autoSave = true;
            }
            else if (e.Target is BinQuantityChanger)
            {
                BinQuantityChanger aChanger = (BinQuantityChanger)e.Target;
                // Uses the bin that already holds this changer; otherwise the bin is fetched by id
                // and the changer is attached to it.
                STATION cribBin = aChanger.GetAncestor(typeof(STATION)) as STATION;
                if (cribBin == null)
                {
                    cribBin = STATION.Get(aChanger.CribBin);
                    cribBin.BinQuantityChanger = aChanger;
                }
                cribBins.Add(cribBin);
                autoSave = true;
            }

            // useLast follows the dialog's YesToAll answer, and lastChanger holds the most recent
            // change confirmed under it.
            bool useLast = false; 
            BinQuantityChanger lastChanger = null;
            foreach (STATION cribBin in cribBins)
            {
                // use cribBin's change object if it has one; otherwise create one
                BinQuantityChanger changer = cribBin.BinQuantityChanger as BinQuantityChanger;
                if (changer == null)
                {
                    // The proposed new quantity defaults to the bin's adjustable quantity, or 0
                    // when that has no value.
                    changer = BinQuantityChanger.Create(cribBin, cribBin.AdjustableBinQuantity.GetValueOrDefault());
                }            
                if (sender is CycleCountingControl)
                {
                    changer.CountOptions |= InventoryManager.CountFlags.PerformingCountOrIssue;
                }
                if (!changer.IsValid)
                {
                    // Only these two broken rules stop the command before the dialog opens; other
                    // invalid states still reach the dialog so the user can fix them. The return
                    // also skips every remaining bin.
                    if (BrokenRulesAnalyzer.RuleIsBroken(changer.BrokenRulesCollection, "ValidItemNumber")
                     || BrokenRulesAnalyzer.RuleIsBroken(changer.BrokenRulesCollection, "StringRequired"))
                    {
                        WxMessageBox.Show(changer.BrokenRulesCollection.ToString(),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // show the New Bin Quantity dialog
                
                DialogResult result = DialogResult.None;
                if (useLast && lastChanger != null)
                {
                    // Copies the previous bin's confirmed settings onto this bin's changer.
                    changer.CopySettingsFrom(lastChanger);
                }
                // The dialog is skipped only when yes-to-all is active and the copied settings
                // make the changer valid. For example, with three bins and "yes to all" chosen on
                // the first, the second and third bins reuse those settings without a dialog
                // unless they fail validation.
                if (useLast == false || changer.IsValid == false)
                {
                    using (var changeForm = new ChangeBinQuantity(changer))
                    {
                        result = changeForm.ShowDialog();
                        useLast = changeForm.YesToAll;
                    }
                }

                // Under yes-to-all the change is accepted even though no dialog was shown and
                // result is still None.
                if (useLast || result == DialogResult.Yes || result == DialogResult.OK)
                {
                    if (changer.IsValid == false)
                    {
                        // The return leaves all later bins unprocessed.
                        WxMessageBox.Show(changer.BrokenRulesCollection.ToString(),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (autoSave)
                    {
                        // Save returns the saved object, and changer is reassigned so lastChanger
                        // refers to the saved instance.
                        changer = changer.Save();
                    }
                    else
                    {
                        cribBin.BinQuantityChanger = changer;
                    }
                    if (useLast)
                    {
                        lastChanger = changer;
                    }
                }
                else
                {
                    // no was pressed so lose the change
                    cribBin.BinQuantityChanger = null;
                    // Clearing lastChanger stops these settings from being copied to later bins.
                    lastChanger = null;
                }
            }
        }
    }
}
