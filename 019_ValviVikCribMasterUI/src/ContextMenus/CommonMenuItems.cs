namespace ValviVik.CribMaster.UI.ContextMenus
{
    #region Using Directives


    using Csla.WORMapper;

    using DevExpress.Utils.Menu;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;

    using ValviVik.CribMaster.BOL.Managers;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Security;
    using ValviVik.CribMaster.Data.Util;
    using ValviVik.CribMaster.UI.Commands;
    using ValviVik.CribMaster.UI.Controls;
    using ValviVik.CribMaster.UI.Util;
    using ValviVik.CribMaster.Util;


    #endregion

    /// <summary>
    /// This class defines context menu items which apply to most entities, including deletion and merging
    /// (as exceptions today, there remain <see cref="EmployeeMenuItems"/>)
    /// </summary>
    public static class CommonMenuItems
    {
        /// <summary>
        /// Adds the edit, delete and merge menu items. this is more or a helper method for the
        /// generic classes
        /// </summary>
        public static void AddMenuItems<T>(DXPopupMenu e) where T : WORMapperBusinessBase<T>
        {
            // The target may be null or of another type; every use below checks with "is T".
            var target = WxContextMenuManager.GetTarget(e);
            // For example, for a type named STATION the command key is "NewObject:STATION".
            var command = "NewObject:" + typeof(T).Name;

            // there may or may not be a registered NewObject: command.
            if (Dispatcher.CommandTable.ContainsKey(command))
                WxContextMenuManager.AddMenuItem(
                    new WxMenuCommandDispatcherArgs(e, command, target) { Caption = "New entry" });

            // Edit is added only for types with a registered property page creator, and opens by
            // primary key.
            if (PropertyPageHelper.PropertyPageCreators.ContainsKey(typeof(T)))
            {
                WxContextMenuManager.AddPropertyByKeyItem(null, e.Items, typeof(T),
                    target is T ? (((WORMapperBusinessBase<T>)(T)target).GetPrimaryKeyValue()) : null,
                    "Edit Properties");
            }

            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(e, "DeleteObjectRecord", target) { Caption = "Delete" });

            // Rename is offered only for records whose primary key is a string.
            if (target is T && ((WORMapperBusinessBase<T>)(T)target).GetPrimaryKeyValue() is string)
                WxContextMenuManager.AddRenameMenuItem(e, (T)target);

            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "MergeRecord", target));
        }


        /// <summary>
        /// Adds the mobile view menu items; currently none are added.
        /// </summary>
        public static void AddMobileViewMenuItems(DXPopupMenu e)
        {
        }

        /// <summary>
        ///  Adds a submenu for viewing technology objects associated with a crib zone
        /// </summary>
        public static void AddViewTechnologiesMenuItems(DXPopupMenu e)
        {
            // do NOT show submenu if the VT EnableInterface setting is false.
            if (!GlobalSettingsCache.Get("VT", "EnableInterface", false)) return;

            // Only the crib branch adds an item now, so groupStarted is always false when it is
            // read.
            bool groupStarted = false;
            // Zones are offered only for crib targets; other targets get no submenu.
            var target = WxContextMenuManager.GetTarget(e);
            if (target is Crib) // get zones for a crib
            {
                var crib = target as Crib;

                WxContextMenuManager.AddMenuItem(
                    new WxMenuCommandDispatcherArgs(e, "ViewTechnologyZones", crib)
                        {
                            // need to see if this is the first group item - determines whether to start a new group
                            Caption = "Zones", StartNewGroup = !groupStarted
                        });

                // Any later group added after this one must not start another separator.
                groupStarted = true;
            }
        }
    }
}
