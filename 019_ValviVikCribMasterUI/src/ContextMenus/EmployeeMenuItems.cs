/*
 * Builds the right-click menu for an EMPLOYEE; the summary says it is shared by the employee
 * control and the dependency chart. It adds create, edit, delete, rename and merge items, then
 * report and RFID items, and finally the common mobile-view items. Most actions are handed to
 * named dispatcher commands that receive the target. New entry and edit properties call
 * CommonHandlers directly.
 */
namespace ValviVik.CribMaster.UI.ContextMenus
{
    #region Using Directives

    using System;

    using Csla.WORMapper.Util;

    using DevExpress.Utils.Menu;

    using ValviVik.CribMaster.BOL;
    using ValviVik.CribMaster.BOL.Managers;
    using ValviVik.CribMaster.BOL.WxUser;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Security;
    using ValviVik.CribMaster.UI.Forms;

    using ContextHelper = ValviVik.CribMaster.BOL.ContextHelper;
    using Dispatcher = ValviVik.CribMaster.UI.Commands.Dispatcher;

    #endregion

    /// <summary>
    /// Context menu items for <see cref="EMPLOYEE"/> objects.
    /// </summary>
    public static class EmployeeMenuItems
    {
        /// <summary>
        /// Creates common menu items between the employee control and the dependency chart.
        /// </summary>
        public static void AddEmployeeMenuItems(DXPopupMenu e)
        {
            object target = WxContextMenuManager.GetTarget(e);
            // The target is cast to a Csla BusinessBase. IsNew is true for an object not yet
            // saved, so the report and RFID-assignment items stay disabled for an unsaved employee
            // as well as when there is no target.
            bool targetAvailable = target != null && !((Csla.Core.BusinessBase)target).IsNew;

            // add "really common" menu items
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(e)
                {
                    Caption = "New entry",
                    ClickHandler = CommonHandlers.NewObject<EMPLOYEE>,
                    Enabled = SecurityMgrProxy.HasObjectPermission(typeof(EMPLOYEE), PermissionType.Add),
                });

            // Enabled only when there is a target and the PropertyPage command reports itself
            // enabled for it.
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(e)
                {
                    Caption = "Edit properties",
                    Enabled = target != null && Commands.Dispatcher.IsEnabled("PropertyPage", e, target),
                    ClickHandler = CommonHandlers.EditProperties<EMPLOYEE>
                });

            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "DeleteObjectRecord", target));

            // Passes null when the target is not an EMPLOYEE.
            WxContextMenuManager.AddRenameMenuItem<EMPLOYEE>(e, target as EMPLOYEE);

            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "MergeRecord", target));

            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(e, "PrintCheckedOutItemReport", target)
                {
                    StartNewGroup = true,
                    Enabled = targetAvailable
                });

            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(e, "AssignRFIDTags", target)
                    {
                        Caption = "Assign RFID tag to Employee",
                        StartNewGroup = true,
                        Enabled = targetAvailable
                    });

            // Unlike the assignment item, this item sets no Enabled value, so it is not tied to
            // targetAvailable.
            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(e, "UnassignSingleRFIDTag", target)
                    {
                        Caption = "Unassign Single Employee RFID Tag...",
                    });

            CommonMenuItems.AddMobileViewMenuItems(e);
        }
    }
}
