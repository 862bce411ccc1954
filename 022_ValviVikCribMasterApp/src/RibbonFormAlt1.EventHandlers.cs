using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.App
{
    /// <summary>
    /// The main window's handlers: ribbon buttons, skins, user switching, preferences, the
    /// scanner callbacks and the inactivity count.
    /// </summary>
    public partial class RibbonFormAlt1
    {
        #region Ribbon buttons
        /// <summary>Runs the Dispatcher command that the clicked item's Tag names.</summary>
        private void BarItemClick_ExecuteTagCommand(object sender, ItemClickEventArgs e)
        {
            string command = e.Item.Tag as string;
            if (!string.IsNullOrEmpty(command))
                Dispatcher.ExecuteCommand(command, this);
        }

        private void BarItemClick_ValviVikHomePage(object sender, ItemClickEventArgs e)
        {
            Process.Start(CMSupportUrl);
        }

        private void bbiToolBag_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarItemClick_ExecuteTagCommand(sender, e);
        }

        /// <summary>Makes every client show the broadcast message (Options/ForceGlobalBroadcastMsg), or stop.</summary>
        private void bbiForceGlobalMsg_ItemClick(object sender, ItemClickEventArgs e)
        {
            GlobalSettingsCache.Write("Options", "ForceGlobalBroadcastMsg", bbiForceGlobalMsg.Down);
        }

        /// <summary>Drops the current user's saved grid columns, so grids show their default columns.</summary>
        private void bbiResetColumns_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (WxSystem.UserManager.CurrentUser != null)
                WxSystem.UserManager.CurrentUser.Profile.ClearCachedColumns();
            if (UIController.MdiMgr.SelectedPage != null)
                UIController.RefreshCurrentMDIPage(true);
        }

        private void barButtonItem34_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void barButtonItem35_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            WxMessageBox.Show(string.Format("Server reachable: {0} (checked {1})", ServerPingCommand.Ping(true), DateTime.Now));
        }

        // The developers' test buttons (machine configuration, empty grid, grid lookup edit,
        // object load speed, auto purchase, debug) sit on no page and carry no command of their
        // own: a click runs the command its Tag names, if it is given one.
        private void barButtonItem17_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarItemClick_ExecuteTagCommand(sender, e);
        }

        private void barButtonItem30_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarItemClick_ExecuteTagCommand(sender, e);
        }

        private void barButtonItem19_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarItemClick_ExecuteTagCommand(sender, e);
        }

        private void barButtonItem21_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarItemClick_ExecuteTagCommand(sender, e);
        }

        private void barButtonItem23_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarItemClick_ExecuteTagCommand(sender, e);
        }

        private void debugButtonItemClick(object sender, ItemClickEventArgs e)
        {
            BarItemClick_ExecuteTagCommand(sender, e);
        }
        #endregion

        #region Menus
        /// <summary>The file menu's commands are enabled as the dispatcher allows them.</summary>
        private void bsiFile_Popup(object sender, EventArgs e)
        {
            foreach (BarItemLink link in appMainMenu.ItemLinks)
            {
                string command = link.Item.Tag as string;
                if (!string.IsNullOrEmpty(command) && Dispatcher.CommandTable.ContainsKey(command))
                    link.Item.Enabled = Dispatcher.IsEnabled(command, this);
            }
        }

        /// <summary>The preference check boxes show the current user's profile.</summary>
        private void bsiPreferences_Popup(object sender, EventArgs e)
        {
            UserManager.User user = WxSystem.UserManager.CurrentUser;
            if (user == null)
                return;
            beiShowStartPage.EditValue = user.Profile.ShowStartPage;
            beiEnableGridAutoFilter.EditValue = user.Profile.EnableGridAutoFilter;
            beiEnableGridFindPanel.EditValue = user.Profile.EnableGridFindPanel;
        }

        /// <summary>Lists the users signed on at this station; choosing one makes it the current user.</summary>
        private void pMnuChgUsers_Popup(object sender, EventArgs e)
        {
            pMnuChgUsers.ItemLinks.Clear();
            foreach (UserManager.User user in WxSystem.UserManager.ActiveUserList)
            {
                var item = new BarCheckItem { Caption = user.Name, Checked = user == WxSystem.UserManager.CurrentUser, Tag = user };
                item.ItemClick += (s, args) => WxSystem.UserManager.CurrentUser = (UserManager.User)args.Item.Tag;
                ribbon.Items.Add(item);
                pMnuChgUsers.ItemLinks.Add(item);
            }
        }
        #endregion

        #region Preferences
        private void beiShowStartPage_EditValueChanged(object sender, EventArgs e)
        {
            if (WxSystem.UserManager.CurrentUser != null)
                WxSystem.UserManager.CurrentUser.Profile.ShowStartPage = Convert.ToBoolean(beiShowStartPage.EditValue);
        }

        private void beiEnableGridAutoFilter_EditValueChanged(object sender, EventArgs e)
        {
            if (WxSystem.UserManager.CurrentUser != null)
                WxSystem.UserManager.CurrentUser.Profile.EnableGridAutoFilter = Convert.ToBoolean(beiEnableGridAutoFilter.EditValue);
        }

        private void beiEnableGridFindPanel_EditValueChanged(object sender, EventArgs e)
        {
            if (WxSystem.UserManager.CurrentUser != null)
                WxSystem.UserManager.CurrentUser.Profile.EnableGridFindPanel = Convert.ToBoolean(beiEnableGridFindPanel.EditValue);
        }

        /// <summary>Whether lists show inactive entries (local setting Settings/ShowInactive).</summary>
        private void beiShowInactive_EditValueChanged(object sender, EventArgs e)
        {
            LocalSettingsCache.Write("Settings", "ShowInactive", Convert.ToBoolean(beiShowInactive.EditValue));
            UIController.RefreshCurrentMDIPage(true);
        }

        /// <summary>A new broadcast message is stored for every client (Options/BroadcastMsg) and shown.</summary>
        private void beiBrdcstMsg_EditValueChanged(object sender, EventArgs e)
        {
            string msg = Convert.ToString(beiBrdcstMsg.EditValue);
            if (msg != GlobalSettingsCache.Get("Options", "BroadcastMsg", string.Empty))
            {
                GlobalSettingsCache.Write("Options", "BroadcastMsg", msg);
                CheckBroadcastMessage();
            }
        }

        /// <summary>Whether grids load their rows page by page from the server (local setting Settings/EnableGridServerMode).</summary>
        private void bciVirtualGridMode_EditValueChanged(object sender, EventArgs e)
        {
            LocalSettingsCache.Write("Settings", "EnableGridServerMode", Convert.ToBoolean(bciVirtualGridMode.EditValue));
        }
        #endregion

        #region Skins and pages
        private void InitSkinGallery()
        {
            DevExpress.XtraBars.Helpers.SkinHelper.InitSkinGallery(rgbiSkins, true, false);
        }

        private void SetCurrentSkin(string skinName)
        {
            UserLookAndFeel.Default.SetSkinStyle(skinName);
            foreach (GalleryItemGroup group in rgbiSkins.Gallery.Groups)
                foreach (GalleryItem item in group.Items)
                    item.Checked = skinName.Equals(item.Tag as string);
        }

        /// <summary>The chosen skin is shown and kept in the current user's profile.</summary>
        private void rgbiSkins_GalleryItemClick(object sender, GalleryItemClickEventArgs e)
        {
            string skinName = e.Item.Tag as string;
            SetCurrentSkin(skinName);
            if (WxSystem.UserManager.CurrentUser != null)
                WxSystem.UserManager.CurrentUser.Profile.Skin = skinName;
        }

        private void rgbiSkins_GalleryInitDropDownGallery(object sender, InplaceGalleryEventArgs e)
        {
            e.PopupGallery.ShowItemText = true;
        }

        /// <summary>The page about to show gets its buttons enabled for the user, and is remembered in the profile.</summary>
        private void ribbon_SelectedPageChanging(object sender, RibbonPageChangingEventArgs e)
        {
            UIController.EnableRibbonPageItems(e.Page);
            EnableRibbonPageItemsEx(e.Page);
            if (WxSystem.UserManager.CurrentUser != null && e.Page != null)
                WxSystem.UserManager.CurrentUser.Profile.LastRibbonPage = e.Page.Name;
        }

        /// <summary>The tab-position items show which side the MDI tabs are on.</summary>
        private void OnTabHeaderLocationChanged()
        {
            barStaticItem1.Caption = CMTabbedMdiMgr.HeaderLocation == TabHeaderLocation.Top ? "Top (default) *" : "Top (default)";
            barStaticItem2.Caption = CMTabbedMdiMgr.HeaderLocation == TabHeaderLocation.Left ? "Left *" : "Left";
            barStaticItem3.Caption = CMTabbedMdiMgr.HeaderLocation == TabHeaderLocation.Right ? "Right *" : "Right";
        }
        #endregion

        #region Users
        private void UserManager_UserLogOn(object sender, UserManager.UserManagerEventArgs e)
        {
            LicensingHelper.CheckLicensing();
            EnableRibbonPageItems();
            // a user whose profile has Show Start Page ticked starts on the start page
            if (e.Type == UserManager.UserManagerEventArgs.EventType.Login && e.EventUser.Identity.IsAuthenticated && e.EventUser.Profile.ShowStartPage)
                Dispatcher.ExecuteCommand("StartPage", this);
        }

        /// <summary>The leaving user keeps the open windows, hidden in this form until the user returns, and the dock layout.</summary>
        private void UserManager_BeforeSwitchUser(object sender, UserManager.UserManagerEventArgs e)
        {
            UserManager.User user = e.EventUser;
            if (user == null)
                return;
            user.Forms.Clear();
            user.ActiveMDIForm = ActiveMdiChild;
            // the hidden ones are another signed-on user's; a window stays a child (Mono maps one taken out of its MDI parent as a top-level window)
            foreach (Form child in MdiChildren.Where(f => f.Visible))
            {
                user.Forms.Add(child);
                child.Hide();
            }
            var layout = new System.IO.MemoryStream();
            CMDockMgr.SaveLayoutToStream(layout);
            user.DockPanelLayoutStream = layout.ToArray();
            user.Profile.RibbonMinimized = ribbon.Minimized;
            if (ribbon.SelectedPage != null)
                user.Profile.LastRibbonPage = ribbon.SelectedPage.Name;
        }

        private void UserManager_UserLogOff(object sender, UserManager.UserManagerEventArgs e)
        {
            foreach (Form child in e.EventUser.Forms)
                child.Close();
            if (LicensingHelper.IsLicensed)
                LicensingHelper.FailSafeReleaseCookie();
            EnableRibbonPageItems();
        }
        #endregion

        #region Scanner and activity
        /// <summary>Any input restarts the count of idle timer ticks.</summary>
        public void ResetActivityTimer()
        {
            _nTick = 0;
        }

        /// <summary>A scan is taken when a text editor of this program has the focus.</summary>
        public int OnQueryBarCode_EventHandler(object sender, BarCodeEventArgs e)
        {
            ResetActivityTimer();
            return FocusedTextEdit() != null ? 1 : 0;
        }

        public int OnPreprocessBarCode_EventHandler(object sender, BarCodeEventArgs e)
        {
            return 1;
        }

        /// <summary>A scan goes into the focused text editor as its bar code.</summary>
        public int OnBarCode_EventHandler(object sender, BarCodeEventArgs e)
        {
            TextEdit target = FocusedTextEdit();
            if (target != null)
                target.SelectedText = BarCodeResolver.ExtractBarCode(e.Data);
            return 1;
        }

        /// <summary>Keys the scanner sends as typing go into the focused text editor.</summary>
        public int OnSendAsKeyBoard_EventHandler(object sender, BarCodeEventArgs e)
        {
            TextEdit target = FocusedTextEdit();
            if (target != null)
                target.SelectedText = e.Scanned ? BarCodeResolver.ExtractBarCode(e.Data) : e.Data;
            return 1;
        }

        private static TextEdit FocusedTextEdit()
        {
            Control ctrl = Control.FromHandle(BarCodeParsingManager.GetTargetWnd());
            if (ctrl == null || !ctrl.Enabled)
                return null;
            TextEdit edit = ctrl as TextEdit ?? ctrl.Parent as TextEdit;
            return edit != null && !edit.Properties.ReadOnly ? edit : null;
        }
        #endregion
    }
}
