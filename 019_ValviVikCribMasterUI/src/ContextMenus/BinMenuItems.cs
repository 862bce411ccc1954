/*
 * Builds the right-click menu for a bin (STATION) and holds the click handlers it uses.
 * AddBinMenuItems reads the target bin from the menu and checks whether the grid sits inside a
 * crib view. It then adds items of two kinds: some run through Commands.Dispatcher by command
 * name, others are bound to static handlers in this class. Items are enabled by dispatcher checks,
 * permission strings, security checks or the bin's item type. Each handler gets its bin back from
 * the clicked menu item, shows a confirmation or a dialog, and then refreshes the bin, the grid or
 * the current MDI page.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;
using ExceptionHelper = ValviVik.CribMaster.Util.ExceptionHelper;
using BinManager = ValviVik.CribMaster.BOL.Managers.BinManager.BinManager;

namespace ValviVik.CribMaster.UI.ContextMenus
{
    /// <summary>
    /// Stateless helper: menu construction and every handler work only from the menu, the clicked
    /// item and the bin passed in.
    /// </summary>
    public static class BinMenuItems
    {
        /// <summary>
        /// Adds bin menu items to the specified <paramref name="menu"/>.
        /// </summary>
        /// <param name="menu">The menu to which bin menu items are added.</param>
        public static void AddBinMenuItems(DXPopupMenu menu)
        {
            // The target can be null when the menu opens without a bin row. Later items guard
            // against this by disabling themselves or by passing an empty item string instead of a
            // bin.
            STATION targetBin = WxContextMenuManager.GetObjectFromMenuItem<STATION>(menu);
            Crib crib = null;
            // A crib is found only when this is a grid menu placed inside a CribBinsWithProperties
            // control. In every other case crib stays null.
            GridViewMenu gridMenu = menu as GridViewMenu;
            if (gridMenu != null)
            {
                CribBinsWithProperties cribBinsWithProperties = ControlFactory.FindParent<CribBinsWithProperties>(gridMenu.View.GridControl);
                if (cribBinsWithProperties != null)
                {
                    crib = cribBinsWithProperties.GetCurrentCrib();
                }
            }
            // With a known crib, and the crib-aware command enabled for it, that command replaces
            // the generic New Bin item, so the menu shows exactly one new-bin entry.
            if (crib != null && Commands.Dispatcher.IsEnabled("NewStationFromCrib", menu, crib))
            {
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "NewStationFromCrib", crib));
            }
            else
            {
                // The generic entry is enabled only if the user holds the New permission on the
                // STATION type.
                WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "New Bin", ClickHandler = CommonHandlers.NewObject<STATION>, Enabled = SecurityMgrProxy.HasObjectPermission(typeof(STATION), Csla.WORMapper.Util.PermissionType.New) });
            }
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Bin Properties", ClickHandler = CommonHandlers.EditProperties<STATION>, Enabled = Commands.Dispatcher.IsEnabled("PropertyPage", menu, targetBin) });
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "DeleteObjectRecord", targetBin) { Caption = "Delete Bin" });
            WxContextMenuManager.AddRenameMenuItem<STATION>(menu, targetBin);
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintOneBinLabel", targetBin));
            // Opens the property page of the bin's inventory item rather than the bin. It is
            // disabled when there is no bin or the bin has no inventory item.
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PropertyPage", targetBin != null ? targetBin.InventoryItem : null) { Caption = "Inventory Item Properties", StartNewGroup = true, Enabled = (targetBin != null && targetBin.InventoryItem != null) });
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "ExamineItem", targetBin == null ? String.Empty : targetBin.Item));
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "ShowItemLocation", targetBin != null ? targetBin.Item : String.Empty));
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Record Out Of Stock", ClickHandler = RecordOutOfStock, StartNewGroup = true, Permission = "Transaction:Issue Items" });
            // The custom click handler first runs the quantity-change command. Then, if
            // GetBaseObject returns null and the bin is valid, it commits the bin's pending edit.
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "BinQuantityChangeCommand", targetBin) { ClickHandler = (s, args) => {
                Commands.Dispatcher.ExecuteCommand("BinQuantityChangeCommand", s, targetBin);
                if (targetBin.GetBaseObject() == null && targetBin.IsValid)
                {
                    // If a binding-source tracker is registered for the bin, ApplyEdit goes
                    // through the tracker; otherwise it is applied directly to the bin.
                    EditManager.IBindingSourceTracker tracker = EditManager.GetCurrentObjectTrackerReference(targetBin, true);
                    if (tracker != null)
                    {
                        tracker.ApplyEdit();
                    }
                    else
                    {
                        targetBin.ApplyEdit();
                    }
                }
            }});
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Verify Bin Count", ClickHandler = VerifyBinCount, Permission = "Cycle Counting:Count Bins" });
            // A lambda is used here, not a plain handler, so PurgeBin also gets the menu and can
            // reload the grid afterwards.
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Purge Bin", ClickHandler = (s, args) => { PurgeBin(menu, targetBin); }, Permission = "Transaction:Stock Adjustments" });
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Retrieve Bin", ClickHandler = RetrieveBin, Permission = "Cycle Counting:Count Bins" });
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "TransferItems", targetBin));
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "InterItemTransfer", targetBin));
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "BinToRework", targetBin));
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Pending Rework Back to Bin", ClickHandler = PendingReworkBackToBin, Enabled = (targetBin != null && targetBin.ItemIsType(ItemTypes.Rework)), Permission = "Transaction:Rework Items" });
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Bin to Scrap", ClickHandler = BinToScrap, StartNewGroup = true, Permission = "Transaction:Scrap Items" });
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Pending to Scrap", ClickHandler = PendingToScrap, Enabled = (targetBin != null && targetBin.ItemIsType(ItemTypes.Rework)), Permission = "Transaction:Scrap Items" });
            // Kit commands are added only for bins whose item is a Kit. For other bins they are
            // left out of the menu entirely rather than shown disabled.
            if (targetBin != null && targetBin.ItemIsType(ItemTypes.Kit))
            {
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "AssembleKit", targetBin) { StartNewGroup = true });
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "DisassembleKitCommand", targetBin));
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "InspectKitCommand", targetBin));
            }
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "AssignRFIDTags", targetBin) { Caption = "Assign RFID Tag to CribBin", StartNewGroup = true });
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "UnassignSingleRFIDTag", targetBin) { Caption = "Unassign Single CribBin RFID Tag..." });
            // Mobile-view items are always added last, after all bin-specific groups.
            CommonMenuItems.AddMobileViewMenuItems(menu);
        }
        /// <summary>
        /// Prints bin labels for the specified bin.
        /// </summary>
        /// <param name="sender">The input object from which to retrieve a bin instance.</param>
        /// <param name="e">The event arguments.</param>
        public static void PrintBinLabel(object sender, EventArgs e)
        {
            Commands.Dispatcher.ExecuteCommand("PrintOneBinLabel", sender);
        }

        /// <summary>
        /// Serialized bins go to the serial count command and skip the rest. Other bins are
        /// confirmed with the user, then checked by a BinCountValidator. If the count fails
        /// validation, a quantity change is opened so the user can enter the real count.
        /// </summary>
        public static void VerifyBinCount(object sender, EventArgs e)
        {
            var station = WxContextMenuManager.GetObjectFromMenuItem<STATION>(sender);
            if (station != null)
            {
                if (station.IsSerialized)
                {
                    Commands.Dispatcher.ExecuteCommand("SerialItemCountCommand", sender, station);
                    return;
                }
                // The prompt offers Yes, No and Cancel, but only Yes continues. No and Cancel both
                // leave without changes.
                if (DialogResult.Yes == WxMessageBox.Show(string.Format(BOL.Properties.Resources.IDS_MSG_VERIFYBINCOUNT, station.CribBin, station.BinQuantity), MessageBoxButtons.YesNoCancel))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    var sv = BinCountValidator.Create(station.CribBin);
                    bool itWasInvalid = false;
                    try
                    {
                        // An invalid count can be found in two ways: IsValid is false before
                        // saving, or Save throws an exception whose innermost cause is a CSLA
                        // ValidationException. Any other exception is rethrown.
                        if (sv.IsValid)
                        {
                            sv = sv.Save();
                        }
                        else
                        {
                            itWasInvalid = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ExceptionHelper.GetInnermostException(ex) is Csla.Validation.ValidationException)
                        {
                            itWasInvalid = true;
                        }
                        else
                        {
                            throw;
                        }
                    }
                    if (itWasInvalid)
                    {
                        // UpdateLastCount is set so that the corrected quantity is also saved as
                        // the bin's last count.
                        BinQuantityChanger bq = BinQuantityChanger.Create(station);
                        bq.UpdateLastCount = true;
                        Commands.Dispatcher.ExecuteCommand("BinQuantityChangeCommand", sender, bq);
                    }
                }
            }
        }
        /// <summary>
        /// Reads the bin straight from the menu item's Tag and does nothing if the sender is not a
        /// DXMenuItem or the Tag is not a STATION.
        /// </summary>
        public static void RecordOutOfStock(object sender, EventArgs e)
        {
            if (sender is DXMenuItem)
            {
                STATION targetBin = ((DXMenuItem)sender).Tag as STATION;
                if (targetBin != null)
                {
                    string recordsToBeProcessed;
                    // A null quantity counts as 0. A bin with quantity null or 0 gets the plain
                    // message. A bin with, say, quantity 5 gets the message that also shows 5 as
                    // the quantity on record.
                    if (targetBin.BinQuantity.GetValueOrDefault(0) == 0)
                    {
                        recordsToBeProcessed = string.Format(BOL.Properties.Resources.IDS_RECORDOUTOFSTOCKFORBINS, targetBin.CribBin);
                    }
                    else
                    {
                        recordsToBeProcessed = string.Format(BOL.Properties.Resources.IDS_RECORDOUTOFSTOCKFORBINSDATABASEINDICATEDBIN, targetBin.CribBin, targetBin.BinQuantity.Value);
                    }
                    if (DevExpress.XtraEditors.XtraMessageBox.Show(recordsToBeProcessed, "CribMaster", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        BinHelperFunctions.RecordOutOfStock(targetBin);
                    }
                }
            }
        }
        /// <summary>
        /// Purges the specified <paramref name="bin"/>.
        /// </summary>
        /// <param name="bin">The bin to purge.</param>
        public static void PurgeBin(DXPopupMenu menu, STATION bin)
        {
            if (bin != null)
            {
                BinPurgeControl binPurgeControl = new BinPurgeControl() { CribBin = bin.CribBin, AutoReduceLayoutPadding = false };
                // The control's size is read before the control is placed in the form. The form is
                // then sized so its client area fits that size.
                System.Drawing.Size cachedSize = binPurgeControl.Size;
                using (var f = ControlFactory.CreateControlForm("Purge Bin Location", binPurgeControl, true, true))
                {
                    f.Size = ControlFactory.GetFormSizeByClientSize(f, cachedSize);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // When BinOption is 2, the bin is reported removed to EditManager and the
                        // MDI page is refreshed. Any other value re-reads the bin through
                        // STATION.Refresh.
                        if (binPurgeControl.CurrentPurgeBin.BinOption == 2)
                        {
                            EditManager.NotifyObjectRemoved(bin);
                            UIController.RefreshCurrentMDIPage();
                        }
                        else
                        {
                            STATION.Refresh(bin);
                        }
                        // A non-zero PrimaryBinOption also reloads the grid's data source. This
                        // happens only when the menu came from a grid.
                        if (binPurgeControl.CurrentPurgeBin.PrimaryBinOption != 0)
                        {
                            GridViewMenu gridMenu = menu as GridViewMenu;
                            if (gridMenu != null)
                            {
                                WxGridView view = (WxGridView)gridMenu.View.GridControl.MainView;
                                if (view != null)
                                {
                                    view.ReloadDataSource();
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Retrieves the bin taken from the clicked menu item.
        /// </summary>
        /// <param name="sender">The menu item holding the bin to retrieve.</param>
        public static void RetrieveBin(object sender, EventArgs e)
        {
            var bin = WxContextMenuManager.GetObjectFromMenuItem<STATION>(sender);
            if (bin != null)
            {
                // The bin is passed by its CribBin key, not as the STATION object.
                BinManager.RetrieveBin(bin.CribBin, false);
            }
        }
        /// <summary>
        /// Transfers items from the bin taken from the clicked menu item.
        /// </summary>
        /// <param name="sender">The menu item holding the bin to transfer from.</param>
        public static void TransferItems(object sender, EventArgs e)
        {
            var bin = WxContextMenuManager.GetObjectFromMenuItem<STATION>(sender);
            if (bin != null)
            {
                // Runs the transfer command only when the menu item holds a bin. Without a bin it
                // does nothing.
                Commands.Dispatcher.ExecuteCommand("TransferItems", sender, bin);
            }
        }
        /// <summary>
        /// Moves pending rework back to the stock bin taken from the clicked menu item.
        /// </summary>
        /// <param name="sender">The menu item holding the bin for which pending rework is moved back to stock.</param>
        public static void PendingReworkBackToBin(object sender, EventArgs e)
        {
            var bin = WxContextMenuManager.GetObjectFromMenuItem<STATION>(sender);
            if (bin != null)
            {
                // The dialog is given only the bin's key. It is shown modally and disposed when
                // closed, and nothing is refreshed afterwards.
                PendingToBinControl pendingT5 = new PendingToBinControl() { CribBin = bin.CribBin };
                using (var f = ControlFactory.CreateControlForm("Pending Rework Back To Bin", pendingT5, true, false))
                {
                    f.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Scraps the items in the bin taken from the clicked menu item.
        /// </summary>
        public static void BinToScrap(object sender, EventArgs e)
        {
            ShowScrapForm(sender, BOL.Properties.Resources.IDS_TITLE_SCRAPITEMS, BOL.Managers.Rework.BinToScrap.Operation.ScrapBin);
        }
        /// <summary>
        /// Scraps the pending rework items of the bin taken from the clicked menu item.
        /// </summary>
        /// <param name="sender">The menu item holding the bin whose pending rework is scrapped.</param>
        public static void PendingToScrap(object sender, EventArgs e)
        {
            ShowScrapForm(sender, BOL.Properties.Resources.IDS_TITLE_SCRAPITEMSFROMPENDINGREWORK, BOL.Managers.Rework.BinToScrap.Operation.ScrapBinFromPendingRework);
        }

        /// <summary>
        /// Shared by BinToScrap and PendingToScrap, which differ only in caption and Operation. The
        /// current MDI page is refreshed after the dialog closes, whatever the result.
        /// </summary>
        private static void ShowScrapForm(object sender, string caption, BOL.Managers.Rework.BinToScrap.Operation op)
        {
            var bin = WxContextMenuManager.GetObjectFromMenuItem<STATION>(sender);
            if (bin != null)
            {
                BinToScrapControl ctrl = new BinToScrapControl();
                ctrl.SetCribBin(bin.CribBin, op);
                System.Drawing.Size cachedSize = ctrl.Size;
                using (var f = ControlFactory.CreateControlForm(caption, ctrl, true))
                {
                    f.Size = ControlFactory.GetFormSizeByClientSize(f, cachedSize);
                    f.ShowDialog();
                }
                UIController.RefreshCurrentMDIPage();
            }
        }
    }
}
