/*
 * Builds the right-click menu for a Crib and supplies the click handlers behind it.
 * AddCribMenuItems reads the target crib from the popup. It then adds items whose presence depends
 * on four things: whether a target exists, the crib's type, the -CRIB command-line switch, and
 * whether a CribBinListControl lies above the focused control. Handlers read what they act on from
 * the clicked DXMenuItem's Tag. That is the Crib object for most of them, but the crib number for
 * Clone Crib. GetCribbinListControl is called twice: once to decide whether Clone Crib appears,
 * and again to refresh that list after a successful clone.
 */
namespace ValviVik.CribMaster.UI.ContextMenus
{
    #region Using Directives

    using System;
    using System.Windows.Forms;

    using Csla.WORMapper;
    using Csla.WORMapper.Util;

    using DevExpress.Utils.Menu;

    using ValviVik.CribMaster.BOL;
    using ValviVik.CribMaster.BOL.Managers;
    using ValviVik.CribMaster.BOL.WxUser;
    using ValviVik.CribMaster.Crystal;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Security;
    using ValviVik.CribMaster.UI.Controls;
    using ValviVik.CribMaster.UI.Forms;
    using ValviVik.CribMaster.UI.Util;

    using ContextHelper = ValviVik.CribMaster.BOL.ContextHelper;
    using Dispatcher = ValviVik.CribMaster.UI.Commands.Dispatcher;
    using Crib = ValviVik.CribMaster.Data.Crib;

    #endregion

    /// <summary>
    /// Context menu items for <see cref="Crib"/> objects.
    /// </summary>
    public static class CribMenuItems
    {
        /// <summary>
        /// Creates the menu items for a <see cref="Crib"/>.
        /// </summary>
        public static void AddCribMenuItems(DXPopupMenu e)
        {
            // The target is null when the popup was opened on something that is not a Crib. Later
            // items test for null instead of returning early, so New entry and the unconditional
            // items still appear.
            Crib target = WxContextMenuManager.GetTarget(e) as Crib;
            // add "really common" menu items
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(e)
                {
                    Caption = "New entry",
                    ClickHandler = CommonHandlers.NewObject<Crib>,
                    Enabled = SecurityMgrProxy.HasObjectPermission(typeof (Crib), PermissionType.Add)
                });

            // Enabled only when there is a target and the dispatcher's PropertyPage command
            // reports itself enabled for that target.
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(e)
                {
                    Caption = "Edit properties",
                    Enabled = target != null &&
                              Commands.Dispatcher.IsEnabled("PropertyPage", e, target),
                    ClickHandler = CommonHandlers.EditProperties<Crib>
                });

            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(e, "DeleteObjectRecord", target));

            // Dispenser-bin items are offered only for cribs of the IssueReceiveStocker type.
            // Their Permission strings use the Category:Right form seen throughout this menu.
            if (target != null && target.IsCribType(CribTypes.IssueReceiveStocker))
            {
                WxContextMenuManager.AddMenuItem(
                    new WxMenuEventArgs(e)
                    {
                        Caption = "Populate dispenser bins",
                        ClickHandler = PopulateDispenserBins,
                        StartNewGroup = true,
                        Permission = "Crib/Bin:Add Crib/Bin",
                    });


                WxContextMenuManager.AddMenuItem(
                    new WxMenuEventArgs(e)
                    {
                        Caption = "Purge empty bins",
                        ClickHandler = PurgeEmptyBins,
                        Permission = "Crib/Bin:Delete Crib/Bin",
                    });
            }

            // only allow assigning as current crib if the command line
            // option "-CRIB" isn't specified
            if (!CommandLineManager.Global.HasSwitch("-CRIB"))
            {
                // Enabled only when there is a target and a logged-in employee who holds any
                // permission on this crib's number. SetAsCurrentCrib then stores that number in
                // ContextHelper.CurrentCrib.
                WxContextMenuManager.AddMenuItem(
                    new WxMenuEventArgs(e)
                    {
                        Caption = "Set as current crib",
                        ClickHandler = SetAsCurrentCrib,
                        Enabled = target != null &&
                                  SecurityManager.Global.CurrentEmployee != null &&
                                  SecurityManager.Global.CurrentEmployee.HasAnyPermission((int)target.CribMember)
                    });
            }

            // Clone Crib is offered only when the focused control sits inside a
            // CribBinListControl, because CloneCrib refreshes that control after cloning. Its Tag
            // carries the crib number, not the Crib object.
            if (target != null && GetCribbinListControl() != null)
            {
                WxContextMenuManager.AddMenuItem(
                    new WxMenuEventArgs(e)
                    {
                        Caption = "Clone Crib",
                        ClickHandler = CloneCrib,
                        Permission = "Crib:Add Crib",
                        Tag = target.CribMember
                    });
            }

            if (target != null)
            {
                // Recalculation needs a target because RecalculateAllBins reads the crib number
                // and name from the Tag to build its confirmation prompt.
                WxContextMenuManager.AddMenuItem(
                    new WxMenuEventArgs(e)
                    {
                        Caption = "Recalculate all bins",
                        ClickHandler = RecalculateAllBins,
                        Permission = "Misc:Recalculate All Bins"
                    });
            }

            // add reporting menu items
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(e)
                {
                    Caption = "Print crib label",
                    ClickHandler = PrintCribLabel,
                    StartNewGroup = true,
                    Permission = "Reports:Bin Labels",
                });

            CommonMenuItems.AddMobileViewMenuItems(e);
            CommonMenuItems.AddViewTechnologiesMenuItems(e);

            // The reset command is offered only when the crib already has a device computer name
            // recorded.
            if (target != null && !String.IsNullOrEmpty(target.DeviceComputerName))
            {
                WxContextMenuManager.AddMenuItem(
                    new WxMenuCommandDispatcherArgs(e, "ResetDeviceComputerName",
                                                    target)
                    {
                        StartNewGroup = true
                    });
            }
        }

        /// <summary>
        /// Asks for a Machine Part and populates each dispenser bin with an appropriate
        /// amount of parts.
        /// </summary>
        public static void PopulateDispenserBins(object sender, EventArgs e)
        {
            Dispatcher.ExecuteCommand("NotImplemented", sender);
        }

        /// <summary>
        /// Removes empty dispenser bins from a crib
        /// </summary>
        public static void PurgeEmptyBins(object sender, EventArgs e)
        {
            Dispatcher.ExecuteCommand("NotImplemented", sender);
        }

        /// <summary>
        /// Sets the current crib to the entry clicked.
        /// </summary>
        public static void SetAsCurrentCrib(object sender, EventArgs e)
        {
            // The as-cast makes the handler do nothing when it is raised by something other than a
            // DXMenuItem. Otherwise the Tag must hold a Crib, and that crib's number becomes the
            // current crib.
            DXMenuItem dxMenuItem = sender as DXMenuItem;
            if (dxMenuItem != null)
            {
                ContextHelper.CurrentCrib = (int)((Crib)dxMenuItem.Tag).CribMember;
            }
        }

        /// <summary>
        /// Prints the crib label.
        /// </summary>
        public static void PrintCribLabel(object sender, EventArgs e)
        {
            // The Tag must hold a Crib. The report call passes the LabelCrb.Rpt file, the
            // CRIB.Crib field and this crib's number.
            Crib crib = (Crib)((DXMenuItem)sender).Tag;
            CmCrystal.PrintOneRecordReport("LabelCrb.Rpt", "CRIB.Crib", (int)crib.CribMember,
                                   ValviVik.Crystal.Interface.PrintCode.LABELPRINT);
        }

        /// <summary>
        /// Force the recalculation of all the bins in a crib.
        /// </summary>
        public static void RecalculateAllBins(object sender, EventArgs e)
        {
            if (sender is DXMenuItem)
            {
                // Only a Yes answer proceeds. No and Cancel both leave the bins untouched.
                Crib selected = ((DXMenuItem)sender).Tag as Crib;
                if (WxMessageBox.Show("Press Yes to confirm automatic recalculation of all bins in Crib {0} - {1}. Press No to cancel.",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, selected.CribMember, selected.Name) == DialogResult.Yes)
                {
                    // Clears DATELASTRECALCULATED on every STATION row whose CRIB matches, with
                    // {0} filled from the crib number. The statement itself recalculates nothing;
                    // the event log entry afterwards records that the request was made.
                    SQLCommandParams.Execute("UPDATE STATION SET DATELASTRECALCULATED = NULL WHERE CRIB = {0}", selected.CribMember);

                    // some feedback in case there is a problem
                    EventLog.LogAnEvent("Recalc All Bins for Crib {0} requested",
                        EventLogTypes.Debug, "RecalcAllBins", selected.CribMember.ToString(), selected.CribMember);
                }
            }
        }

        /// <summary>
        /// Clone an existing crib, and all it's bins, with a new name.
        /// </summary>
        public static void CloneCrib(object sender, EventArgs e)
        {
            // The Tag was set to the crib number when the menu was built, so Convert.ToInt32
            // yields that number directly.
            int cribMember = Convert.ToInt32((sender as DXMenuItem).Tag);

            using (CloneCribForm w = new CloneCribForm(cribMember))
            {
                w.StartPosition = FormStartPosition.CenterParent;
                // The list is refreshed only when the dialog returns OK. The control is found
                // again from the current focus instead of reusing the lookup made when the menu
                // was built.
                if (w.ShowDialog() == DialogResult.OK)
                {
                    CribBinListControl control = GetCribbinListControl();

                    if (control != null)
                    {
                        control.RefreshControl();
                    }
                }
            }
        }

        private static CribBinListControl GetCribbinListControl()
        {
            Control control = ControlHelper.GetFocusedControl();

            // Walk up the control hierarchy till we get to a CribBinListControl.
            if (control != null)
            {
                // The search starts at the focused control's parent, so a focused
                // CribBinListControl does not match itself. Null is returned when nothing has
                // focus or when no ancestor is a CribBinListControl.
                Control parent = control.Parent;

                while (parent != null)
                {
                    if (parent is CribBinListControl)
                        return parent as CribBinListControl;

                    if (parent.Parent != null)
                        parent = parent.Parent;
                    else
                        return null;
                }
            }
            return null;
        }
    }
}
