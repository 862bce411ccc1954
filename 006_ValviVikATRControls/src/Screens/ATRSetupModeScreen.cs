/*
 * Builds the setup-mode menu: a tabbed set of buttons, each of which asks UIController.Global to
 * switch to a wizard or screen. At construction the screen trims the tabs it does not support (no
 * RFID reader, not connected, or EDrawer), then sets buttons on or off from the current employee's
 * permissions. When connected, the Cost Centers tab is filled from the user-table settings and
 * dropped if no table qualifies. A static index remembers the last selected tab, so the next
 * instance of this screen reopens on it.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using CommonResources;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls.Wizards;
using ValviVik.ATR.Controls.Wizards.BinWizard;
using DevExpress.XtraPdfViewer;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Localization;

namespace ValviVik.ATR.Controls.Screens
{
    public partial class ATRSetupModeScreen : DevExpress.XtraEditors.XtraUserControl, IHaveState
    {
        /// <summary>
        /// Static, so it is shared by every instance and outlives this control. It holds a position
        /// among the tab pages that remain, not a particular page. If a later instance removes a
        /// different set of pages, the same number can select a different tab.
        /// </summary>
        internal static int _previousTabIndex;
        public ATRSetupModeScreen()
        {
            InitializeComponent();

            // Each Tag holds the table number, 1 to 6, that userImageButton_ButtonClick casts back
            // to int. These must stay boxed ints matching the button, or the click handler's cast
            // fails or opens the wrong table.
            this.user1ImageButton.Tag = 1;
            this.user2ImageButton.Tag = 2;
            this.user3ImageButton.Tag = 3;
            this.user4ImageButton.Tag = 4;
            this.user5ImageButton.Tag = 5;
            this.user6ImageButton.Tag = 6;

            // Translation runs before SetUpButtons. The cost-center titles and descriptions
            // written later therefore replace whatever text translation put on those six buttons.
            if (!base.DesignMode)
            {
                MultiLanguageHelper.Translate(this);
            }

            UIController.Global.UseTimeout = false;
            this.SetupTabs();
            this.SetUpButtons();

            // The handler is attached before the saved index is applied. Setting
            // SelectedTabPageIndex therefore fires it and writes the current index back into
            // _previousTabIndex. This happens only after SetupTabs and SetUpButtons have removed
            // pages, so the index counts only the surviving tabs.
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(tabControl_SelectedPageChanged);
            this.tabControl.SelectedTabPageIndex = _previousTabIndex;
        }

        /// <summary>
        /// Records every tab change so the next ATRSetupModeScreen opens on the same tab position.
        /// </summary>
        private void tabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            _previousTabIndex = tabControl.SelectedTabPageIndex;
        }

        /// <summary>
        /// Removes pages rather than disabling them. The RFID page goes when no RFID machine is
        /// present. When disconnected or in EDrawer mode, the Bins, RFID and Items pages all go,
        /// leaving Employees, Cost Centers and Transactions.
        /// </summary>
        private void SetupTabs()
        {
            if (!ValviVik.ATR.Hardware.MachineManager.GlobalManager.HaveRFIDMachine())
                this.tabControl.TabPages.Remove(this.rfidTabPage);
            if (!ValviVik.ATR.BOL.ATRLiteManager.Connected || ValviVik.ATR.BOL.Properties.Settings.Default.EDrawer)
            {
                this.tabControl.TabPages.Remove(this.binsTabPage);
                this.tabControl.TabPages.Remove(this.rfidTabPage);
                this.tabControl.TabPages.Remove(this.itemsTabPage);
            }
        }

        /// <summary>
        /// When connected, employee actions are checked against the current employee record. Bin,
        /// item, supplier and transaction actions are checked against their data type for the
        /// client crib.
        /// </summary>
        private void SetUpButtons()
        {
            if (ValviVik.ATR.BOL.ATRLiteManager.Connected)
            {
                // The employee buttons are only ever switched off here, never on, so they keep
                // their designer default of enabled unless a check fails.
                EMPLOYEE theEMP = EMPLOYEE.Get(ValviVik.ATR.BOL.ATRLiteManager.Global.CurrentEmployee);

                if (!SecurityMgrProxy.HasObjectPermission(theEMP, Csla.WORMapper.Util.PermissionType.AllowInsert))
                    this.buttonNewEmployee.Enabled = false;

                if (!SecurityMgrProxy.HasObjectPermission(theEMP, Csla.WORMapper.Util.PermissionType.AllowUpdate))
                    this.buttonEditEmployee.Enabled = false;

                if (!SecurityMgrProxy.HasObjectPermission(theEMP, Csla.WORMapper.Util.PermissionType.AllowDelete))
                    this.buttonDeleteEmployee.Enabled = false;

                // These buttons are assigned the permission result directly, so each one ends up
                // enabled exactly when the matching check passes.
                this.newBinButton.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(STATION), Csla.WORMapper.Util.PermissionType.AllowInsert, ValviVik.ATR.BOL.ATRLiteManager.Global.ClientCrib);
                this.editBinButton.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(STATION), Csla.WORMapper.Util.PermissionType.AllowUpdate, ValviVik.ATR.BOL.ATRLiteManager.Global.ClientCrib);
                this.deleteBinButton.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(STATION), Csla.WORMapper.Util.PermissionType.AllowDelete, ValviVik.ATR.BOL.ATRLiteManager.Global.ClientCrib);

                this.newItemButton.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(INVENTRY), Csla.WORMapper.Util.PermissionType.AllowInsert, ValviVik.ATR.BOL.ATRLiteManager.Global.ClientCrib);
                this.editItemButton.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(INVENTRY), Csla.WORMapper.Util.PermissionType.AllowUpdate, ValviVik.ATR.BOL.ATRLiteManager.Global.ClientCrib);

                this.adjustButton.Enabled = PermissionChecker.CheckPermissions(UIController.adjustPermissions);

                this.addSupplierButton.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(VENDOR), Csla.WORMapper.Util.PermissionType.AllowInsert, ValviVik.ATR.BOL.ATRLiteManager.Global.ClientCrib);

                this.editTransButton.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(TRANS), Csla.WORMapper.Util.PermissionType.AllowUpdate, ValviVik.ATR.BOL.ATRLiteManager.Global.ClientCrib);

                // Runs only on the connected path. When offline, the Cost Centers tab and its six
                // buttons stay exactly as the designer built them.
                this.SetupCostCenterButtons();
            }
            else
            {
                // Offline, Delete Employee is always hidden. New and Edit are hidden too unless
                // AllowOfflineEmployeeUpdate is set.
                if (!ValviVik.ATR.BOL.Properties.Settings.Default.AllowOfflineEmployeeUpdate)
                {
                    this.layoutControlItemNewEmployee.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.layoutControlItemEditEmployee.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
                this.layoutControlItemDeleteEmployee.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Each of the six user tables is checked from 6 down to 1. A button is shown only if its
        /// table is used in the Adj context, is a table entry, is not backed by EMPLOYEE, and the
        /// user may insert into the matching User type. For example, if only tables 2 and 5 pass,
        /// items 1, 3, 4 and 6 are hidden, anyVisible becomes true, and the tab stays with two
        /// buttons.
        /// </summary>
        private void SetupCostCenterButtons()
        {
            bool anyVisible = false;

            // The list is read once and passed to every GetUserTableInfo call below. The click
            // handler uses a different overload that takes only the index.
            UserTableInfoList userTableInfoList = ValviVik.ATR.Data.BinaryImage.GetUserTableInfo();

            UserTableInfo temp;

            // User6
            temp = ATRLiteManager.Global.GetUserTableInfo(userTableInfoList, 6);
            if (temp.IsUsed(UserTableInfo.context.Adj) && temp.IsTableEntry && temp.TableObjectType != typeof(ValviVik.CribMaster.Data.EMPLOYEE)
                && ValviVik.CribMaster.Data.Security.SecurityMgrProxy.HasObjectPermission(typeof(ValviVik.CribMaster.Data.User6), Csla.WORMapper.Util.PermissionType.AllowInsert, ATRLiteManager.Global.ClientCrib))
            {
                // The title and description come from the table's configured name. This replaces
                // the designer's placeholder label text.
                this.user6ImageButton.Title = temp.Name; 
                this.user6ImageButton.Description= string.Format(Keywords.Adda_0_record, new Object[] { temp.Name });
                anyVisible = true;
            }
            else
            {
                // HideToCustomization takes the layout item out of the visible layout, so the
                // remaining buttons can reflow into the space.
                this.user6LayoutControlItem.HideToCustomization();
            }

            // User5
            temp = ATRLiteManager.Global.GetUserTableInfo(userTableInfoList, 5);
            if (temp.IsUsed(UserTableInfo.context.Adj) && temp.IsTableEntry && temp.TableObjectType != typeof(ValviVik.CribMaster.Data.EMPLOYEE)
                && ValviVik.CribMaster.Data.Security.SecurityMgrProxy.HasObjectPermission(typeof(ValviVik.CribMaster.Data.User5), Csla.WORMapper.Util.PermissionType.AllowInsert, ATRLiteManager.Global.ClientCrib))
            {
                this.user5ImageButton.Title = temp.Name;
                this.user5ImageButton.Description = string.Format(Keywords.Adda_0_record, new Object[] { temp.Name });
                anyVisible = true;
            }
            else
            {
                this.user5LayoutControlItem.HideToCustomization();
            }

            // User4
            temp = ATRLiteManager.Global.GetUserTableInfo(userTableInfoList, 4);
            if (temp.IsUsed(UserTableInfo.context.Adj) && temp.IsTableEntry && temp.TableObjectType != typeof(ValviVik.CribMaster.Data.EMPLOYEE)
                && ValviVik.CribMaster.Data.Security.SecurityMgrProxy.HasObjectPermission(typeof(ValviVik.CribMaster.Data.User4), Csla.WORMapper.Util.PermissionType.AllowInsert, ATRLiteManager.Global.ClientCrib))
            {
                this.user4ImageButton.Title = temp.Name;
                this.user4ImageButton.Description = string.Format(Keywords.Adda_0_record, new Object[] { temp.Name });
                anyVisible = true;
            }
            else
            {
                this.user4LayoutControlItem.HideToCustomization();
            }

            // User3
            temp = ATRLiteManager.Global.GetUserTableInfo(userTableInfoList, 3);
            if (temp.IsUsed(UserTableInfo.context.Adj) && temp.IsTableEntry && temp.TableObjectType != typeof(ValviVik.CribMaster.Data.EMPLOYEE)
                && ValviVik.CribMaster.Data.Security.SecurityMgrProxy.HasObjectPermission(typeof(ValviVik.CribMaster.Data.User3), Csla.WORMapper.Util.PermissionType.AllowInsert, ATRLiteManager.Global.ClientCrib))
            {
                this.user3ImageButton.Title = temp.Name;
                this.user3ImageButton.Description = string.Format(Keywords.Adda_0_record, new Object[] { temp.Name });
                anyVisible = true;
            }
            else
            {
                this.user3LayoutControlItem.HideToCustomization();
            }

            // User2
            temp = ATRLiteManager.Global.GetUserTableInfo(userTableInfoList, 2);
            if (temp.IsUsed(UserTableInfo.context.Adj) && temp.IsTableEntry && temp.TableObjectType != typeof(ValviVik.CribMaster.Data.EMPLOYEE)
                && ValviVik.CribMaster.Data.Security.SecurityMgrProxy.HasObjectPermission(typeof(ValviVik.CribMaster.Data.User2), Csla.WORMapper.Util.PermissionType.AllowInsert, ATRLiteManager.Global.ClientCrib))
            {
                this.user2ImageButton.Title = temp.Name;
                this.user2ImageButton.Description = string.Format(Keywords.Adda_0_record, new Object[] { temp.Name });
                anyVisible = true;
            }
            else
            {
                this.user2LayoutControlItem.HideToCustomization();
            }

            // User1
            temp = ATRLiteManager.Global.GetUserTableInfo(userTableInfoList, 1);
            if (temp.IsUsed(UserTableInfo.context.Adj) && temp.IsTableEntry && temp.TableObjectType != typeof(ValviVik.CribMaster.Data.EMPLOYEE)
                && ValviVik.CribMaster.Data.Security.SecurityMgrProxy.HasObjectPermission(typeof(ValviVik.CribMaster.Data.User1), Csla.WORMapper.Util.PermissionType.AllowInsert, ATRLiteManager.Global.ClientCrib))
            {
                this.user1ImageButton.Title = temp.Name;
                this.user1ImageButton.Description = string.Format(Keywords.Adda_0_record, new Object[] { temp.Name });
                anyVisible = true;
            }
            else
            {
                this.user1LayoutControlItem.HideToCustomization();
            }

            // anyVisible is false only when all six checks failed. In that case the whole tab is
            // dropped instead of showing an empty page.
            if (!anyVisible)
            {
                this.tabControl.TabPages.Remove(this.costCentersTabPage);
            }
        }

        /// <summary>
        /// Reports SetupMode through IHaveState, so UIController can tell which state this screen
        /// belongs to.
        /// </summary>
        public UIController.States MyState
        {
            get { return UIController.States.SetupMode; }
        }

        public override string Text
        {
            // The getter always returns the fixed string "Setup Mode". The setter stores a value
            // in base.Text, which this getter never reads back.
            get { return "Setup Mode"; }
            set
            {
                base.Text = value;
            }
        }

        private void newBinButton_ButtonClick(object sender, EventArgs e)
        {
            // The wait cursor covers the screen switch. The cursor is set back to Default only
            // after SwitchScreens returns.
            this.Cursor = Cursors.WaitCursor;
            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Wizards.AddBinWizard));
            this.Cursor = Cursors.Default;
        }

        private void editBinButton_ButtonClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Wizards.BinWizard.EditBinWizard));
            this.Cursor = Cursors.Default;
        }

        private void deleteBinButton_ButtonClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Wizards.BinWizard.DeleteBinWizard));
            this.Cursor = Cursors.Default;
        }

        private void removeItemButton_ButtonClick(object sender, EventArgs e)
        {

        }

        private void renameButton_ButtonClick(object sender, EventArgs e)
        {

        }

        private void swapItemsButton_ButtonClick(object sender, EventArgs e)
        {

        }

        private void adjustButton_ButtonClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Unlike the wizard buttons, this one also passes UIController.States.Adjust, so the
            // target screen is entered in the Adjust state.
            UIController.Global.SwitchScreens(typeof(AdjustCountScreen), UIController.States.Adjust);
            this.Cursor = Cursors.Default;
        }

        private void changeItemsButton_ButtonClick(object sender, EventArgs e)
        {

        }

        private void discoveryModeButton_ButtonClick(object sender, EventArgs e)
        {
            // This is the only handler shown that switches screens without setting the wait
            // cursor.
            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.SetupWizard.DiscoveryModeWizard));
        }

        private void buttonEditEmployee_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // All three employee buttons open the same EmployeeWizard; only the UIController.Mode
            // value differs (Edit, Add or Delete).
            UIController.Global.SwitchScreens(typeof(EmployeeWizard), UIController.Mode.Edit);
            this.Cursor = Cursors.Default;
        }

        private void buttonNewEmployee_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            UIController.Global.SwitchScreens(typeof(EmployeeWizard), UIController.Mode.Add);
            this.Cursor = Cursors.Default;
        }

        private void buttonDeleteEmployee_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            UIController.Global.SwitchScreens(typeof(EmployeeWizard), UIController.Mode.Delete);
            this.Cursor = Cursors.Default;
        }

        private void editItemButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Wizards.ItemWizard.EditItemWizard));
            this.Cursor = Cursors.Default;
        }

        private void newItemButton_ButtonClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Wizards.ItemWizard.AddItemWizard));
            this.Cursor = Cursors.Default;
        }

        private void userImageButton_ButtonClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The Tag set in the constructor gives the table number. For example, user3ImageButton
            // yields 3, and table 3's info is passed on. Each of the six cost-center buttons
            // shares this one handler.
            int tableIndex = (int)(sender as ImageButton).Tag;
            UserTableInfo usetTableInfo = ATRLiteManager.Global.GetUserTableInfo(tableIndex);
            // The UserTableInfo is wrapped in an object array, which SwitchScreens hands to
            // AddCostCenterWizard, so the wizard knows which user table it is adding to.
            UIController.Global.SwitchScreens(typeof(AddCostCenterWizard), new object[] { usetTableInfo });
            this.Cursor = Cursors.Default;
        }

        private void addSupplierButton_ButtonClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Wizards.SupplierWizards.AddSupplierWizard));
            this.Cursor = Cursors.Default;
        }

        private void editTransButton_ButtonClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // This transaction-editing wizard is reached from the Transactions tab, which
            // SetupTabs never removes.
            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Wizards.TransWizard.EditTransWizard));
            this.Cursor = Cursors.Default;
        }
    }
}
