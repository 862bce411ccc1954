using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using System;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.ContextMenus
{
    /// <summary>
    /// Offers common handlers for routine task like issue/receipt, edit, rename, etc.
    /// </summary>
    public static class CommonHandlers
    {
        /// <summary>
        /// Handler for not implemented feature (placeholder).
        /// </summary>
        public static void NotImplemented(object sender, EventArgs e)
        {
            Commands.Dispatcher.ExecuteCommand("NotImplemented", sender);
        }
        /// <summary>
        /// Handler for creating new object(s)
        /// </summary>
        /// <typeparam name="T">Object type.</typeparam>
        public static void NewObject<T>(object sender, EventArgs e) where T : Csla.WORMapper.WORMapperBusinessBase<T>
        {
            // The command name is built from the type name, for example NewObject<STATION>
            // dispatches "NewObject:STATION".
            Commands.Dispatcher.ExecuteCommand("NewObject:" + typeof(T).Name, sender);
        }
        /// <summary>
        /// Handler for editting properties by taking the object in the Tag in the menu clicked.
        /// </summary>
        public static void EditProperties(object sender, EventArgs e)
        {
            object obj = null;
            if (sender is DXMenuItem)
            {
                obj = ((DXMenuItem)sender).Tag;
            }
            Commands.Dispatcher.ExecuteCommand("PropertyPage", sender, obj);
        }
        /// <summary>
        /// Handler for editting properties by taking the object in the Tag in the menu clicked.
        /// </summary>
        public static void EditProperties<T>(object sender, EventArgs e) where T : class
        {
            var obj = WxContextMenuManager.GetObjectFromMenuItem<T>(sender);
            Commands.Dispatcher.ExecuteCommand("PropertyPage", sender, obj);
        }
        /// <summary>
        /// Handler for editting properties given a primary key.
        /// </summary>
        public static void EditPropertiesByKey(object sender, EventArgs e)
        {
            PropertyPageViewByKeyCommand.CommandArgs cmdArgs = null;
            if (sender is DXMenuItem)
            {
                // A Tag of any other type yields null args.
                cmdArgs = ((DXMenuItem)sender).Tag as PropertyPageViewByKeyCommand.CommandArgs; 
            }
            Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", sender, cmdArgs);
        }

        /// <summary>
        /// Handler for editting properties given a primary key.
        /// </summary>
        public static void EditPropertiesByKey<T>(object sender, EventArgs e)
        {
            object obj = null;
            if (sender is DXMenuItem)
            {
                obj = ((DXMenuItem)sender).Tag;
            }
            Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", sender, new PropertyPageViewByKeyCommand.CommandArgs(typeof(T), obj));
        }

        /// <summary>
        /// Handler for renaming the given <typeparamref name="T"/>.
        /// </summary>
        public static void RenameObject<T>(object sender, EventArgs e) where T : Csla.WORMapper.WORMapperBusinessBase<T>
        {
            if (sender is DXMenuItem)
            {
                GridViewMenu gridMenu = ((DXMenuItem)sender).Tag as GridViewMenu;
                if (gridMenu != null && gridMenu.View is WxGridView)
                {
                    var view = (WxGridView)gridMenu.View;
                    // Maps the primary key name to the property name used as the grid column's
                    // field name.
                    var primaryFieldKey = Csla.WORMapper.WORMapperBusinessBase<T>.ResolveProperty(Csla.WORMapper.WORMapperBusinessBase<T>.PrimaryKey);
                    GridColumn column = view.Columns[primaryFieldKey];
                    if (column != null)
                    {
                        view.FocusedColumn = column;
                        view.ShowEditor();
                    }
                }
            }
        }
    }
}
