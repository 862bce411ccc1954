/*
 * Describes the admin screen's tiles as data. ButtonDetails maps each admin transition to a
 * three-slot object array, and TransitionsHandled derives its list from those same keys, so the
 * two can never disagree. HowManyMachineUserInterfaces asks the global machine manager which
 * machine classes bring their own interface.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using CommonResources;
using Res = ValviVik.ATR.Controls.Properties.Resources;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// What the admin screen offers: a tile (image, title, description) for each admin action,
    /// the order of the actions, and the machine types that bring their own set-up screen.
    /// </summary>
    public static class AdminScreen
    {
        /// <summary>
        /// A fresh dictionary is built on each call, ten entries long. Callers must read each array
        /// by position: [0] is the Bitmap, [1] the title keyword and [2] the description message.
        /// </summary>
        public static Dictionary<UIController.Transitions, object[]> ButtonDetails()
        {
            return new Dictionary<UIController.Transitions, object[]>
            {
                { UIController.Transitions.ShowReceive, new object[] { Res.receive_32, Keywords.Receive, ATRMessage.Receive_items_into_bins } },
                { UIController.Transitions.ShowTransfer, new object[] { Res.complete_transfers_32, Keywords.Transfers, ATRMessage.Complete_transfers_from_other_cribs } },
                { UIController.Transitions.ShowAdjust, new object[] { Res.adjust, Keywords.Adjust, ATRMessage.Adjust_bin_quantities } },
                { UIController.Transitions.ShowCount, new object[] { Res.count_32, Keywords.Count, ATRMessage.Count_bin_quantities } },
                { UIController.Transitions.ShowAssignTag, new object[] { Res.assign_32, Keywords.Assign, ATRMessage.Assign_RFID_tags } },
                { UIController.Transitions.ShowStocker, new object[] { Res.new_Bin_with_tool_32, Keywords.Stock, ATRMessage.Restock_bins } },
                { UIController.Transitions.ShowRFID, new object[] { Res.rfid_admin_321, Keywords.RFID, ATRMessage.RFID_administration } },
                { UIController.Transitions.ShowSetupMode, new object[] { Res.admin_32, Keywords.Setup, ATRMessage.Maintain_bins_items_employees_and_suppliers } },
                { UIController.Transitions.ShowOptions, new object[] { Res.options_32, Keywords.Options, ATRMessage.Kiosk_options } },
                { UIController.Transitions.ShowDiagnostics, new object[] { Res.home_all_motors_32, Keywords.Diagnostics, ATRMessage.Machine_diagnostics } },
            };
        }

        public static List<UIController.Transitions> TransitionsHandled()
        {
            // The whole dictionary, images included, is built just to take its keys. A transition
            // added to ButtonDetails is therefore handled here too.
            return ButtonDetails().Keys.ToList();
        }

        /// <summary>
        /// One entry for each machine type in use that supplies its own set-up screen.
        /// </summary>
        public static List<Type> HowManyMachineUserInterfaces()
        {
            // Distinct works on the Type, so two machines of the same class count once. The list
            // is empty when no machine supplies an interface, and its Count is the number of
            // classes, not machines.
            return MachineManager.GlobalManager.Machines
                .Where(m => m is ISupplyMachineUserInterface)
                .Select(m => m.GetType())
                .Distinct()
                .ToList();
        }
    }
}
