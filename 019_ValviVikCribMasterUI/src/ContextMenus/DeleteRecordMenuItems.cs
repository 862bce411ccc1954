namespace ValviVik.CribMaster.UI.ContextMenus
{
    #region Using Directives

    using System.Reflection;

    using Csla.WORMapper.Util;

    using DevExpress.Utils.Menu;

    using ValviVik.CribMaster.BOL;
    using ValviVik.CribMaster.BOL.Managers;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Security;
    using ValviVik.CribMaster.UI.Util;
    using ValviVik.CribMaster.Util;

    #endregion

    /// <summary>
    /// This class contains methods which are used to add menu items to delete a record.  
    /// </summary>
    public static class DeleteRecordMenuItems
    {
        /// <summary>
        /// Adds menu items which allow a user to view or delete a record based on a <see cref="ForeignKeyReference"/>.
        /// </summary>
        public static void AddForeignKeyReferenceMenuItems(DXPopupMenu e)
        {
            // Context menus for other targets fall through without adding items.
            ForeignKeyReference foreignKeyReference = WxContextMenuManager.GetTarget(e) as ForeignKeyReference;

            if (foreignKeyReference == null)
                return;

            // The target is loaded through its type's static Get method with the key; the result
            // is null when the type has no Get, which disables Edit Properties.
            object targetobject = MethodCaller.CallMethodIfImplemented(foreignKeyReference.TargetType, "Get", BindingFlags.Static, foreignKeyReference.KeyValue);

            // The loaded object is put in the Tag so the shared handler edits it rather than the
            // reference row.
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(e)
                    {
                        Caption = "Edit Properties",
                        Tag = targetobject,
                        ClickHandler = CommonHandlers.EditProperties,
                        Enabled = targetobject != null && Commands.Dispatcher.IsEnabled("PropertyPage", e, targetobject),
                    }
            );

            // Delete acts on the loaded record, not on the ForeignKeyReference itself.
            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(e, "DeleteObjectRecord", targetobject));
        }
    }
}
