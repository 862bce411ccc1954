/*
 * Issues stock from vending bins for a request keyed either by crib bin or by item number, and
 * holds the permission checks used before issuing. Each request first goes to machines that
 * implement IMultipleIssue: the requested bins in that machine's crib are grouped by
 * IssueMultipleBins and issued through Issue, then the operator is prompted until the machine
 * reports it is ready again. Remaining bins in other cribs are issued one at a time through
 * MultiIssue, which raises MultiIssueEvent around IssueKit. IssueKit either expands a kit bin into
 * its component items through KitItems, or issues whole packs of EffectiveDefaultQty. The
 * itemsAlreadyPrompted list is passed by reference through these calls so the take-items prompt is
 * shown at most once per item number within one request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

using Csla;
using Csla.Validation;
using Csla.Data;
using Csla.Serialization;
using Csla.WORMapper;

using Wilson.ORMapper;

using log4net;

using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.Managers.IssueManager;

using CommonResources;
using STATION = ValviVik.ATR.Data.STATION;

namespace ValviVik.ATR.BOL
{
    public partial class ATRLiteManager : IDisposable, IComponent
    {
        /// <summary>
        /// Each dictionary entry maps a crib bin key to the quantity wanted. Issued amounts from
        /// the multi-issue pass are subtracted from the dictionary in place, so the caller's
        /// dictionary is changed.
        /// </summary>
        public void IssueCribBins(Dictionary<string, int> cribBinQuantities)
        {
            // The Where query is lazy, so it is re-evaluated each time multiMachines is
            // enumerated, including the crib check in the single-issue pass.
            var multiMachines = MachineManager.GlobalManager.Machines.Where(x => x is IMultipleIssue);

            // Use Multi issue machines to issue first
            foreach (var machine in multiMachines)
            {
                // Multi issue machine
                var mm = machine as IMultipleIssue;

                // List of bins to be issued from this machine and in which order
                var machines = cribBinQuantities.Select(x => x.Key).ToList();
                // Keeps only the requested bin keys whose crib, as computed by Utilities.CribOf,
                // matches this machine's crib. The remaining keys keep the dictionary's
                // enumeration order.
                machines.RemoveAll(x => MachineManagement.Utilities.CribOf(x) != machine.Crib);

                // Multi-issue the results
                foreach (KeyValuePair<int, List<string>> results in mm.IssueMultipleBins(machines))
                {
                    // If any of the issues succeeded, then prompt the user to continue
                    var anyIssuesSucceeded = false;

                    // Create the List of Dictionary<int, string> and Issue
                    foreach (var cb in results.Value)
                    {
                        // Each key returned by IssueMultipleBins is loaded again as a STATION, and
                        // its requested quantity is looked up in the dictionary.
                        var station = Csla.WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(cb);
                        var required = cribBinQuantities[cb];

                        // Bins that did not load, or whose requested quantity has already reached
                        // zero, are skipped.
                        if (station != null && required > 0)
                        {
                            bool needMultiLock;

                            // Issues the smaller of the requested quantity and the bin's stock,
                            // using 1 when BinQuantity is null. For example, 5 requested from a
                            // bin holding 3 issues 3, and 2 requested from a bin with no recorded
                            // quantity issues 1.
                            var toIssue = required < (station.BinQuantity ?? 1) ? required : (station.BinQuantity ?? 1);

                            if (this.Issue(station, station.InventryObject, toIssue, out needMultiLock))
                            {
                                anyIssuesSucceeded = true;
                                // The dictionary value is reduced only after Issue reports
                                // success.
                                cribBinQuantities[cb] = cribBinQuantities[cb] - toIssue;
                            }
                        }
                    }

                    // The prompt is shown only for groups in which at least one bin issued.
                    if (anyIssuesSucceeded)
                    {
                        //Wait until the operator indicates they are done multiple issue
                        while (!mm.ReadyForMultipleIssue) 
                        {
                            // Shows the machine's own prompt text again after each dismissal until
                            // ReadyForMultipleIssue becomes true.
                            OnWarningMessage(mm.PromptToContinue(), System.Windows.Forms.MessageBoxButtons.OK);
                        }
                    }
                }
            }

            // single issue remaingin non-multi issue machines

            // items previously prompted 
            var itemsAlreadyPrompted = new List<string>();

            // When exactly one bin is requested, suppressWarning is passed as true, so IssueKit
            // skips the take-items prompt.
            var singleIssueMachine = cribBinQuantities.Count == 1;

            foreach (var cribBin in cribBinQuantities)
            {
                // The single-issue pass walks every dictionary entry again, including entries
                // already handled in the first pass. Those entries are filtered out by crib on the
                // following lines.
                var cb = Csla.WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(cribBin.Key);

                if (cb == null)
                {
                    // A key that does not load as a STATION is reported, and the loop moves on to
                    // the next key.
                    OnWarningMessage($"Could not issue from bin {cribBin.Key}. Bin does not exist.", System.Windows.Forms.MessageBoxButtons.OK);
                    continue;
                }

                // Bins in the crib of any multi-issue machine are left to the first pass, even if
                // part of their quantity is still outstanding.
                if (multiMachines.Select(x => x.Crib).Contains(cb.Crib))
                {
                    // Handled in the "multi-issue" portion above
                    continue;
                }

                // issueQty is a local copy, so rounding it up changes what is issued but not the
                // dictionary value.
                var issueQty = cribBin.Value;

                // Bins with no item, and entries whose quantity is zero or negative, are skipped
                // without a message.
                if (cb == null || cb.InventryObject == null || issueQty <= 0)
                {
                    continue;
                }

                // A quantity that is not a whole number of packs is rounded up to the next
                // multiple. For example, 5 with EffectiveDefaultQty 2 gives Ceiling(2.5) = 3
                // packs, which is 6.
                if (issueQty % cb.EffectiveDefaultQty != 0)
                {
                    var roundTo = Convert.ToInt32(Math.Ceiling((double)issueQty / cb.EffectiveDefaultQty)) * cb.EffectiveDefaultQty;
                    
                    if (OnWarningMessage($"Quantity of {issueQty} is not available for {cribBin.Key}. Would you like to issue {roundTo}?",
                        System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        issueQty = roundTo;
                    }
                    else
                    {
                        // Declining the rounded quantity returns from the whole method, so bins
                        // later in the dictionary are not issued.
                        return;
                    }
                }

                bool hardwareError;
                bool enoughQuantity;

                // Once set, the flag stays true for the rest of the loop. It also becomes true
                // when the machine serving this bin's crib has the type name AMSMachine.
                singleIssueMachine = singleIssueMachine || MachineManager.GlobalManager.Machines.FirstOrDefault(x => x.Crib == cb.Crib).GetType().Name.Equals("AMSMachine");

                // Any failure reported by MultiIssue, including a cancelled prompt, leads to a
                // warning naming the bin.
                if (!MultiIssue(cb.InventryObject, cb, issueQty, out hardwareError, out enoughQuantity, ref itemsAlreadyPrompted, suppressWarning: singleIssueMachine))
                {
                    //issue from cribbin wasn't successful
                    OnWarningMessage($"Unable to issue from bin '{cb.CribBin}'",
                        System.Windows.Forms.MessageBoxButtons.OK, true);
                }
            }
        }

        /// <summary>
        /// Each dictionary entry maps an item number to the quantity wanted. Bins for each item are
        /// chosen here instead of being named by the caller, and values are reduced in place as
        /// stock is issued.
        /// </summary>
        public void IssueItems(Dictionary<string, int> itemQuantities)
        {
            var multiMachines = MachineManager.GlobalManager.Machines.Where(x => x is IMultipleIssue);

            // Use Multi issue machines to issue first
            foreach (var machine in multiMachines)
            {
                // Multi issue machine
                var mm = machine as IMultipleIssue;

                // List of machines to be issued from and in which order
                var machines = new List<string>();

                // For each item, collects the bin keys in this machine's crib that have stock and
                // a pack size no larger than the request. They are ordered from the largest pack
                // size down, then from the largest stock down.
                foreach (var iq in itemQuantities)
                {
                    var inv = Csla.WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.Inventry>.Get(iq.Key);

                    if (inv != null)
                    {
                        // The second argument to GetIssueCribBins is passed as true here and in
                        // the other calls in this class.
                        var cribBins = GetIssueCribBins(inv, true)
                            .Where(s => (s.BinQuantity ?? 0) > 0)
                            .Where(s => s.EffectiveDefaultQty <= iq.Value)
                            .Where(s => s.Crib == machine.Crib)
                            .OrderByDescending(s => s.EffectiveDefaultQty)
                            .ThenByDescending(s => s.BinQuantity ?? 0);

                        if (cribBins.Count() > 0)
                        {
                            machines.AddRange(cribBins.Select(x => x.CribBin));
                        }
                    }
                }

                // Multi-issue the results
                foreach (KeyValuePair<int, List<string>> results in mm.IssueMultipleBins(machines))
                {
                    // If any of the issues succeeded, then prompt the user to continue
                    var anyIssuesSucceeded = false;

                    // Create the List of Dictionary<int, string> and Issue
                    foreach (var cb in results.Value)
                    {
                        var station = Csla.WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(cb);
                        // The requested quantity is found through the item number of the bin's
                        // item, so several bins of the same item draw from one shared remaining
                        // amount.
                        var required = itemQuantities[station.InventryObject.ItemNumber];

                        if (station != null && required > 0)
                        {
                            bool needMultiLock;

                            // Uses the same minimum-of-request-and-stock rule as IssueCribBins,
                            // with 1 used when BinQuantity is null.
                            var toIssue = required < (station.BinQuantity ?? 1) ? required : (station.BinQuantity ?? 1);

                            if (this.Issue(station, station.InventryObject, toIssue, out needMultiLock))
                            {
                                anyIssuesSucceeded = true;
                                // Reducing the shared item entry means later bins of the same item
                                // issue only what is still outstanding.
                                itemQuantities[station.InventryObject.ItemNumber] -= toIssue;
                            }
                        }
                    }

                    if (anyIssuesSucceeded)
                    {
                        //Wait until the operator indicates they are done multiple issue
                        while (!mm.ReadyForMultipleIssue) 
                        {
                            // Shows the machine's prompt repeatedly until the machine reports it
                            // is ready for another multiple issue.
                            OnWarningMessage(mm.PromptToContinue(), System.Windows.Forms.MessageBoxButtons.OK);
                        }
                    }
                }
            }

            // single issue remaingin non-multi issue machines
            if (itemQuantities.Values.Where(x => x > 0).Count() > 0)
            {
                // items previously prompted 
                var itemsAlreadyPrompted = new List<string>();

                // A request for a single item suppresses the take-items prompt in IssueKit, in the
                // same way as for a single bin.
                var singleIssueMachine = itemQuantities.Count == 1;

                foreach (var itemQuantity in itemQuantities)
                {
                    var inv = Csla.WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.Inventry>.Get(itemQuantity.Key);

                    var requiredQty = itemQuantity.Value;

                    // Items that cannot be loaded, or that are already fully issued, are skipped.
                    if (inv == null || requiredQty <= 0) { continue; }

                    // Candidates are kit bins, or bins with stock, outside every multi-issue crib.
                    // They are ordered by pack size and then by stock, both descending.
                    var cribBinsOrdered = this.GetIssueCribBins(inv, true).Where(s => s.IsKitBin || (s.BinQuantity ?? 0) > 0)
                            .Where(s => !multiMachines.Select(s2 => s2.Crib).Contains(s.Crib))
                            .OrderByDescending(s => s.EffectiveDefaultQty)
                            .ThenByDescending(s => s.BinQuantity ?? 0);
                    
                    // Keeps bins whose pack size divides the request exactly. For a request of 6,
                    // packs of 1, 2, 3 and 6 qualify and a pack of 4 does not.
                    var availableCribBinsByQty = cribBinsOrdered
                            .Where(x => x.EffectiveDefaultQty == requiredQty || requiredQty % x.EffectiveDefaultQty == 0);

                    // Summing nullable quantities ignores nulls and gives 0 for an empty sequence,
                    // so an item with no matching bins goes into the rounding branch.
                    var totalAvailable = availableCribBinsByQty.Sum(x => x.BinQuantity);
                    
                    var unallocatedItemQuantities = new List<STATION>();

                    // if total available quantity is less than what is required, try rounding up.
                    if (!(totalAvailable >= requiredQty))
                    {
                        // Groups the candidate bins by pack size, smallest first, so small packs
                        // are used before rounding up with larger ones.
                        var binGroups = cribBinsOrdered.GroupBy(bin => bin.EffectiveDefaultQty)
                            .OrderBy(issueGroup => issueGroup.Key);

                        if (binGroups.Count() > 0)
                        {
                            // roundedQuantity counts what the chosen bins would supply, and
                            // unallocatedItemQuantities collects those bins in the order they were
                            // chosen.
                            var roundedQuantity = 0;
                            var allAvailableAfterRounding = false;

                            // they either want to issue the quantity that cannot not be issued can be divided into different bin quantities
                            // and need to know if we can fullfill all of the quantity, or they want to issue all of the quantity available
                            // and the quantity that is issued from each bin are multiples
                            foreach (var binGroup in binGroups)
                            {
                                foreach (var b in binGroup)
                                {
                                    // For example, a request of 7, a bin of pack 1 holding 3, and
                                    // a bin of pack 5 holding 10: the first bin adds 3, leaving 4.
                                    var qtyLeftToRound = requiredQty - roundedQuantity;

                                    // A bin whose whole stock fits in the remainder contributes
                                    // all of its stock.
                                    if ((b.BinQuantity ?? 0) <= qtyLeftToRound) 
                                    {
                                        roundedQuantity += b.BinQuantity ?? 0;
                                    }

                                    if ((b.BinQuantity ?? 0) > qtyLeftToRound) //round up, but partial quantity
                                    {
                                        // When the bin holds more than is left, the remainder is
                                        // rounded up to whole packs. In the example, Ceiling(4 /
                                        // 5) = 1 pack, so roundedQuantity becomes 8.
                                        var intervals = Convert.ToInt32(Math.Ceiling((double)qtyLeftToRound / b.EffectiveDefaultQty));

                                        roundedQuantity += b.EffectiveDefaultQty * intervals;
                                    }

                                    unallocatedItemQuantities.Add(b);

                                    // The check runs after every bin, and the two breaks stop both
                                    // loops as soon as the request is covered.
                                    allAvailableAfterRounding = roundedQuantity >= requiredQty;

                                    if (allAvailableAfterRounding)
                                    {
                                        break;
                                    }
                                }

                                if (allAvailableAfterRounding)
                                {
                                    break;
                                }
                            }

                            // An exact match is accepted without asking. A rounded total is used
                            // only if it covers the request and the operator agrees. Otherwise the
                            // chosen bins are cleared, nothing is issued, and the shortage message
                            // below is shown.
                            if (requiredQty == roundedQuantity || (allAvailableAfterRounding && OnWarningMessage($"Quantity of {requiredQty} is not available for {inv.ItemNumber}. Would you like to issue {roundedQuantity}?",
                                System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes))
                            {
                                requiredQty = roundedQuantity;
                            }
                            else
                            {
                                unallocatedItemQuantities.Clear();
                            }
                        }
                    }
                    else
                    {
                        // When the exactly dividing bins hold enough stock, only those bins are
                        // used.
                        unallocatedItemQuantities = availableCribBinsByQty.ToList();
                    }


                    foreach (var cb in unallocatedItemQuantities)
                    {
                        // Stops walking bins once the remaining requirement is met.
                        if (requiredQty <= 0) { break; }

                        var effectiveQty = cb.EffectiveDefaultQty;

                        // Round the bin quantity to corresponding multiplier, and make sure we don't over round.
                        var toIssue =  ((cb.BinQuantity ?? 0) / cb.EffectiveDefaultQty) * cb.EffectiveDefaultQty;
                            
                        // Caps the issue at whole packs of the remainder. A bin holding 10 in
                        // packs of 4 offers 8, and with 6 still needed that becomes (6 / 4) * 4 =
                        // 4.
                        if (toIssue > requiredQty) { toIssue = (requiredQty / cb.EffectiveDefaultQty) * cb.EffectiveDefaultQty; }

                        bool hardwareError = false;
                        bool enoughQuantity = false;

                        // Bins that cannot supply a full pack are skipped.
                        if (toIssue <= 0) {continue;}

                        // As in IssueCribBins, the flag stays true once a bin's crib belongs to an
                        // AMSMachine.
                        singleIssueMachine = singleIssueMachine || MachineManager.GlobalManager.Machines.FirstOrDefault(x => x.Crib == cb.Crib).GetType().Name.Equals("AMSMachine");
                        // A failed bin leaves requiredQty unchanged, so the next bin in the list
                        // tries to cover the same amount.
                        if (MultiIssue(inv, cb, toIssue, out hardwareError, out enoughQuantity, ref itemsAlreadyPrompted, suppressWarning: singleIssueMachine))
                        {
                            // This bin worked. Proceed with the next!
                            requiredQty = requiredQty - toIssue;
                        }
                    }

                    // Any quantity still outstanding after all bins are tried is reported as a
                    // single error, built from resource text and the item's descriptions.
                    if (requiredQty > 0)
                    {
                        // This is also handled in a legacy sort of way by Issue Manager.
                        StringBuilder notEnoughQuantityMsg = new StringBuilder();
                        notEnoughQuantityMsg.AppendLine(CommonResources.ATRMessage.The_selected_item_does_not_have_enough_quantity_for_issue);
                        notEnoughQuantityMsg.AppendLine(string.Format(CommonResources.ATRMessage.Header_Item_Number, inv.ItemNumber));
                        notEnoughQuantityMsg.AppendLine(inv.Description1);
                        if (!String.IsNullOrEmpty(inv.Description2))
                        {
                            notEnoughQuantityMsg.AppendLine(inv.Description2);
                        }
                        OnErrorMessage(notEnoughQuantityMsg.ToString());
                    }
                }
            }
        }

        // Send MultiIssue message for UI
        private bool MultiIssue(Inventry inv, STATION cb, int quantity, out bool hardwareError, out bool enoughQuantity,  ref List<string> itemsAlreadyPrompted, bool suppressWarning = false)
        {
            // Raises MultiIssueEvent twice with the same args object. The first time BeginIssue is
            // true; the second time BeginIssue is false and Successful holds the result of
            // IssueKit. The out values come straight from IssueKit.
            bool issued = false;

            MultiIssueEventargs eventArgs = new MultiIssueEventargs()
            {
                CribBin = cb.CribBin,
                ItemNumber = cb.Item,
                Quantity = quantity,
                BeginIssue = true
            };
            
            if (MultiIssueEvent != null)
            {
                MultiIssueEvent(this, eventArgs);
            }
            
            // The prompt flags and the itemsAlreadyPrompted list are passed through unchanged, so
            // MultiIssue adds only the notifications around the issue.
            if (IssueKit(cb, inv, quantity, out hardwareError, out enoughQuantity, ref itemsAlreadyPrompted, suppressWarning))
            {
                eventArgs.BeginIssue = false;
                eventArgs.Successful = true;
                issued = true;
            }
            else
            {
                eventArgs.BeginIssue = false;
                eventArgs.Successful = false;
            }
            if (MultiIssueEvent != null)
            {
                MultiIssueEvent(this, eventArgs);
            }

            return issued;
        }

        /// <summary>
        /// Expands a kit into its component items once per kit unit. Each component is issued
        /// through the bool IssueKit overload, which calls back into this method when a component
        /// bin is itself a kit bin.
        /// </summary>
        private void IssueKit(STATION cribBin, Inventry inv, int quantity,
            ref List<string> itemsAlreadyPrompted)
        {
            // A quantity of 3 walks the kit definition three times, and a quantity of 0 walks it
            // not at all. Enumerable.Range throws when the count is negative.
            foreach (var i in Enumerable.Range(1, quantity))
            {
                // Components are read from the kit definition matching the bin's item number,
                // through KitItems.
                foreach (var k in KitItems(cribBin.Item))
                {
                    var reqdItem = Csla.WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.Inventry>.Get(k.ItemNumber);
                    if (reqdItem != null)
                    {
                        // Components whose quantity is null or zero are not issued.
                        int requiredQty = k.Quantity ?? 0;

                        if (requiredQty > 0)
                        {
                            // Component bins are chosen with the same filter and ordering as the
                            // single-issue pass in IssueItems, but without excluding multi-issue
                            // cribs.
                            foreach (var kcribBin in GetIssueCribBins(reqdItem, true)
                                .Where(s => s.IsKitBin || (s.BinQuantity ?? 0) > 0)
                                .OrderByDescending(s => s.EffectiveDefaultQty)
                                .ThenByDescending(s => s.BinQuantity ?? 0))
                            {
                                if (requiredQty <= 0) { break; }

                                var effectiveQty = kcribBin.EffectiveDefaultQty;

                                // Round the bin quantity to corresponding multiplier, and make sure we don't over round.
                                var toIssue = ((kcribBin.BinQuantity ?? 0) / kcribBin.EffectiveDefaultQty) * kcribBin.EffectiveDefaultQty;

                                // Uses the same whole-pack cap as IssueItems. For example, 10 in
                                // stock in packs of 4 with 6 required gives 4.
                                if (toIssue > requiredQty) { toIssue = (requiredQty / kcribBin.EffectiveDefaultQty) * kcribBin.EffectiveDefaultQty; }

                                bool hardwareError = false;
                                bool enoughQuantity = false;

                                if (toIssue <= 0) { continue; }

                                // The kit's Inventry passed in as inv, not reqdItem, is what gets
                                // passed on to the issue.
                                if (this.IssueKit(kcribBin, inv, toIssue,
                                    out hardwareError, out enoughQuantity,
                                    ref itemsAlreadyPrompted))
                                {
                                    // This bin worked. Proceed with the next!
                                    requiredQty = requiredQty - toIssue;
                                }
                            }

                            // A shortage is reported separately for each component and for each
                            // kit unit.
                            if (requiredQty > 0)
                            {
                                // This is also handled in a legacy sort of way by Issue Manager.
                                StringBuilder notEnoughQuantityMsg = new StringBuilder();
                                notEnoughQuantityMsg.AppendLine(CommonResources.ATRMessage.The_selected_item_does_not_have_enough_quantity_for_issue);
                                notEnoughQuantityMsg.AppendLine(string.Format(CommonResources.ATRMessage.Header_Item_Number, k.ItemNumber));
                                notEnoughQuantityMsg.AppendLine(reqdItem.Description1);
                                if (!String.IsNullOrEmpty(reqdItem.Description2))
                                {
                                    notEnoughQuantityMsg.AppendLine(reqdItem.Description2);
                                }
                                OnErrorMessage(notEnoughQuantityMsg.ToString());
                            }
                        }
                    }
                    else
                    {
                        // A component item number that does not load as Inventry is reported, and
                        // the next component is tried.
                        OnWarningMessage($"Kit item {k.ItemNumber} is unavailable at this vending station");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the items the current employee may issue. An item with a null code, or a code
        /// that is a single dash (extended codes: starting with a dash), is visible to everyone.
        /// Otherwise the employee's access codes must contain the item's code.
        /// </summary>
        public IEnumerable<ValviVik.ATR.Data.Inventry> GetItemsIHaveAccessTo()
        {
            // The SQLite filters use instr and the || operator, while the other provider uses
            // charindex and + concatenation. The rules applied are the same in both.
            if (ValviVik.ATR.BOL.ATRSchemaManager.GetLocalProvider() == Provider.SQLite)
            {
                if (BOL.Properties.Settings.Default.UseExtendedItemAccessCodes)
                {
                    // With extended codes, the item code is wrapped in commas before it is
                    // searched for, so it must appear as a whole comma-delimited entry in the
                    // employee's AccessCodeEx. The {0} placeholder is filled with
                    // Global.CurrentEmployee by GetList.
                    return Csla.WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.Inventry>.GetList("Inventry.AccessCodeEx is null OR Inventry.AccessCodeEx like '-%' OR EXISTS(Select ID from Employee where instr(AccessCodeEx, ',' || Inventry.AccessCodeEx || ',') > 0 AND ID = {0})", "", Global.CurrentEmployee);
                }
                else
                {
                    // Without extended codes, a plain substring match of the item code within the
                    // employee's AccessCode is enough.
                    return Csla.WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.Inventry>.GetList("Inventry.AccessCode is null OR Inventry.AccessCode like '-' OR EXISTS(Select ID from Employee where instr(AccessCode, Inventry.AccessCode) > 0 AND ID = {0})", "", Global.CurrentEmployee);
                }
            }
            else
            {
                if (BOL.Properties.Settings.Default.UseExtendedItemAccessCodes)
                {
                    return Csla.WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.Inventry>.GetList("Inventry.AccessCodeEx is null OR Inventry.AccessCodeEx like '-%' OR EXISTS(Select ID from Employee where charindex(',' + Inventry.AccessCodeEx + ',', AccessCodeEx ) > 0 AND ID = {0})", "", Global.CurrentEmployee);
                }
                else
                {
                    return Csla.WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.Inventry>.GetList("Inventry.AccessCode is null OR Inventry.AccessCode like '-' OR EXISTS(Select ID from Employee where charindex(Inventry.AccessCode, AccessCode) > 0 AND ID = {0})", "", Global.CurrentEmployee);
                }
            }
        }

        /// <summary>
        /// Issues the kit.
        /// </summary>
        /// <param name="cribBin">The crib bin.</param>
        /// <param name="kitInv">The kit inv.</param>
        /// <param name="quantity">The quantity.</param>
        private bool IssueKit(STATION cribBin, Inventry kitInv, int quantity,
            out bool hardwareError, out bool notEnoughQuantity,
            ref List<string> itemsAlreadyPrompted, bool suppressWarning = false)
        {
            // The out values are set before any early return, so every path out of the method
            // leaves them false unless Issue sets them.
            notEnoughQuantity = false;
            hardwareError = false;

            // A missing bin shows the unavailable-item warning and fails.
            if (cribBin == null)
            {
                OnWarningMessage(CommonResources.ATRMessage.Selected_item_unavailable,
                    System.Windows.Forms.MessageBoxButtons.OK);

                return false;
            }

            // When door restrictions are enforced, a bin whose door is not accessible fails
            // without any message.
            if (BOL.Properties.Settings.Default.EnforceDoorRestrictions)
            {
                if (!Global.IsDoorAccessible(cribBin))
                {
                    return false;
                }
            }

            // A kit bin is expanded into its components and always reports success, whatever
            // happened to the individual components.
            if (cribBin.IsKitBin)
            {
                IssueKit(cribBin, kitInv, quantity, ref itemsAlreadyPrompted);
                return true;
            }

            // Counts whole packs using integer division. For example, 7 with a pack size of 3
            // gives 2, and 2 with a pack size of 3 gives 0, which fails.
            var issueQuantity = quantity / cribBin.EffectiveDefaultQty;

            if (issueQuantity == 0)
            {
                return false;
            }

            // When the bin's machine asks for a quantity, the operator is told how many to take
            // and the full quantity goes to one Issue call.
            if (MachineManager.GlobalManager.AskForIssueQuantity(cribBin.CribBin)) 
            {
                StringBuilder askIssueQuantity = new StringBuilder(string.Format("Please take {0} items\r\n{1} - {2}\r\nfrom each bin", 
                    issueQuantity, cribBin.Item, cribBin.Description1));
                askIssueQuantity.AppendLine();
                askIssueQuantity.AppendFormat(CommonResources.ATRMessage.Header_Item_Number, cribBin.Item);

                if (!suppressWarning)
                {
                    // The item number is upper-cased for comparison, so the prompt appears once
                    // per item regardless of letter case.
                    if (!itemsAlreadyPrompted.Contains(cribBin.Item.ToUpper()))
                    {
                        if (OnWarningMessage(askIssueQuantity.ToString(),
                            System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return false;
                        }
                    }
                }

                // The item is recorded even when the prompt was suppressed, so later bins of the
                // same item are not prompted either.
                itemsAlreadyPrompted.Add(cribBin.Item.ToUpper());
                
                return Issue(cribBin, kitInv, quantity, out hardwareError);
            }
            else
            {
                // Otherwise one pack is issued per Issue call, with the station refreshed before
                // each so the latest bin values are used.
                var i = issueQuantity;
                for (; i > 0; i--)
                {
                    cribBin = (STATION)cribBin.Refresh();

                    if (!this.Issue(cribBin, kitInv, cribBin.EffectiveDefaultQty, out hardwareError))
                        break;
                }

                // Success means every pack was issued. With 3 packs and a failure on the second, i
                // stays at 2 and false is returned, but the first pack has already been issued.
                return i <= 0;
            }
        }

        /// <summary>
        /// This is an iterator, so the Connected check and its exception only take effect when
        /// enumeration starts, not when the method is called.
        /// </summary>
        private IEnumerable<KIT> KitItems(string kitItemNumber)
        {
            if (!Connected)
                throw new NotSupportedException("Unable to issue kit in disconnected mode");

            // Loads the read-only kit rows whose KITNUMBER equals the kit item number.
            var kitItems = Csla.WORMapper.WORMapperBusinessBase<ValviVik.CribMaster.Data.KIT>.GetReadOnlyList(
                    "KITNUMBER = {0}",
                    "", kitItemNumber);

            foreach (var kitItem in kitItems)
            {
                yield return kitItem;
            }
        }

        /// <summary>
        /// Because the delegate returns bool, invoking the event with several handlers attached
        /// returns only the last handler's result.
        /// </summary>
        public event Func<ItemLimitOverride, string, bool> ItemLimitOverrideRequested;

        /// <summary>
        /// Public pass-through to AskQuantity.
        /// </summary>
        public int AskUserQuantity(string askText)
        {
            return AskQuantity(askText);
        }

        /// <summary>
        /// Runs the checks in order, and the first one that fails supplies msg. The stock check is
        /// skipped for kits, and requires Quantity to be at least DefaultQty, or 1 when DefaultQty
        /// is null.
        /// </summary>
        public bool CanIssue(Inventry inv, bool isKit, out string msg)
        {
            var canIssue = false;
            if (inv == null)
            {
                msg = CommonResources.ATRMessage.No_Item_Selected;
            }
            else if ((!(isKit || inv.Quantity >= (inv.DefaultQty ?? 1))))
            {
                msg = CommonResources.ATRMessage.Not_Enough_Quantity_Available;
            }
            else if ((!Connected && inv.Serialized.GetValueOrDefault() == 1))
            {
                msg = CommonResources.ATRMessage.Unable_to_issue_serialized_items_while_disconnected;
            }
            else if (Connected && !Global.CurrentEmployeeHasItemCraftCode(inv.ItemNumber, out msg))
            {
                
            }
            else if (Global.ItemAccessCheck(inv, out msg))
            {
                // Only the final access check can allow the issue. When it fails, msg keeps the
                // check's own text.
                msg = string.Empty;
                canIssue = true;
            }
            return canIssue;
        }

        /// <summary>
        /// Reports whether the current employee's issue rules include a broken rule whose name
        /// contains OverdueCheckoutItems. Its severity and description are copied out, and
        /// Information with an empty message is returned when no rule is found.
        /// </summary>
        private bool CurrentEmployeeHasOverdueItems(out RuleSeverity severity, out string msg)
        {
            severity = RuleSeverity.Information;
            msg = string.Empty;
            // Disconnected mode and a missing employee both return false without consulting
            // IssueManager.
            if (!Connected)
            {
                return false;
            }
            if (String.IsNullOrEmpty(CurrentEmployee))
            {
                return false;
            }

            var result = false;
            try
            {
                var checkMgr = IssueManager.Create();
                // An overdue option of None means overdue items never block an issue.
                if (IssueManager.OverdueOption == IssueManager.OverdueOptionType.None)
                {
                    result = false;
                }
                else
                {
                    // The employee ID is assigned before BrokenRulesCollection is read.
                    checkMgr.EmployeeID = CurrentEmployee;
                    var overdueRule =
                        checkMgr.BrokenRulesCollection.Where(o => o.RuleName.Contains("OverdueCheckoutItems")).FirstOrDefault();
                    if (overdueRule != null)
                    {
                        severity = overdueRule.Severity;
                        msg = overdueRule.Description;
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure switches the manager to disconnected mode and is treated as no
                // overdue items.
                SetDisconnected(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Checks a bin before issue: missing bin, empty bin and disabled bin are rejected first.
        /// Non-kit bins then use the item check, which includes the item's stock.
        /// </summary>
        public bool CanIssue(STATION station, out string msg)
        {
            bool canIssue = false;

            if (station == null)
            {
                msg = CommonResources.ATRMessage.No_bin_selected;
            }
            else if (station.InventryObject == null)
            {
                msg = CommonResources.ATRMessage.No_item_in_bin;
            }
            else if (station.StopIssue.GetValueOrDefault())
            {
                msg = CommonResources.ATRMessage.Issue_disabled_for_the_selected_bin;
            }
            else if (!station.IsKitBin && CanIssue(station.InventryObject, station.IsKitBin, out msg))
            {
                canIssue = true;
            }
            else if (station.BinQuantity < station.EffectiveDefaultQty)
            {
                msg = CommonResources.ATRMessage.Not_enough_quantity_in_selected_bin;
            }
            else if (CanIssue(station.InventryObject, station.IsKitBin, out msg))
            {
                msg = string.Empty;
                canIssue = true;
            }
            return canIssue;
        }
    }
}
