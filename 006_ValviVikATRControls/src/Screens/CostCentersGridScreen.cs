/*
 * Lets the operator fill in up to six cost-center values before an issue, either by picking a grid
 * row, typing text or scanning a barcode. The constructor decides pass-through mode, sets the open
 * button's visibility and restores saved grid and splitter layouts. It then calls SetUpLayouts,
 * which puts each shown entry control into _userXes and selects the first used table. Selecting an
 * entry loads the grid with that table's rows, or disables the grid for free-text tables. A row
 * click or a scan assigns the value through UserTableHelper and calls Advance, which in
 * pass-through mode walks _userXes to the next invalid entry and ends in a passive issue or the
 * ShowIssue transition. Search text is remembered per table name in filters and reapplied when
 * that entry is selected again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls.Properties;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Localization;


namespace ValviVik.ATR.Controls.Screens
{
    public partial class CostCentersGridScreen : DevExpress.XtraEditors.XtraUserControl, IHaveState, IHandleCompositBarcodes, IHandleBarcodes, ISearchBar
    {
        /// <summary>
        /// Set by SetUpLayouts; false when a hidden, required cost center has no valid value, and
        /// Advance then does nothing at all.
        /// </summary>
        private bool _isEverythingOk = false;
        /// <summary>
        /// Relative paths, so both layout files are read and written in the process's current
        /// working directory.
        /// </summary>
        private static readonly string layoutFile = "CostCentersGridLayout.xml";
        private static readonly string splitterLayoutFile = "CostCentersScreenLayout.xml";

        /// <summary>
        /// Pass-through mode: once a value is accepted, focus moves on to the next invalid entry,
        /// and after the last one the screen leaves for issue.
        /// </summary>
        internal bool ShouldLeaveWhenValid { get; set; }

        /// <summary>
        /// Holds only the entry controls that SetUpLayouts chose to show, in table order 1 to 6;
        /// Advance relies on this order.
        /// </summary>
        private List<UserXEntryControl> _userXes = new List<UserXEntryControl>();
        /// <summary>
        /// Row type now loaded in the grid, or null for a free-text table; it decides whether the
        /// grid must be refilled.
        /// </summary>
        Type _currentGridType;
        DevExpress.XtraGrid.Views.Grid.Handler.GridHandler _gridHandler;
        /// <summary>
        /// Last search text for each table, keyed by UserTableInfo.Name, so a filter survives
        /// switching between entries.
        /// </summary>
        Dictionary<string, string> filters = new Dictionary<string, string>();


        /// <summary>
        /// RowClicked takes this lock with Monitor.TryEnter and skips the click when it cannot get
        /// it.
        /// </summary>
        object _clickLock = new object();

        public CostCentersGridScreen(bool shouldLeaveWhenValid)
        {
            // Pass-through is kept only if it was asked for and something is still missing: all
            // values OK plus trigger access turns it off, so the screen stays put.
            ShouldLeaveWhenValid = shouldLeaveWhenValid &&
                (!UIController.Global.UserTableValuesOk() || !ATRLiteManager.Global.CheckTriggerAccess(false));

            InitializeComponent();

            if (!this.DesignMode)
            {
                MultiLanguageHelper.Translate(this);
                MultiLanguageHelper.Translate(barManager1);
            }

            // Used by gridView1_RowClick for hit testing the click location.
            _gridHandler = new DevExpress.XtraGrid.Views.Grid.Handler.GridHandler(gridView1);

            gridControl1.Enabled = !BOL.Properties.Settings.Default.DisableCostCenterGrid;

            // bind the grid to ATRLiteManager, so it is informed when the CA is changed by the key card.
            bindingSource1.DataSource = ATRLiteManager.Global;
            // Shown only when the machine has a port or issue mode is Optional, and there is no
            // IKiosk interface; the checks below can still hide it.
            openButton.Visibility = (MachineManager.GlobalManager.HavePort() || MachineManager.GlobalManager.IssueMode == IssueMode.Optional) &&
                                    !MachineManager.GlobalManager.HaveMachineInterfaceType("IKiosk") ?
                                    DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            if (BOL.Properties.Settings.Default.DisableOpenAfterIssue && UIController.Global.AlreadyOpened)
            {
                openButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else if (openButton.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
            {
                if (BOL.Properties.Settings.Default.EnforceDoorRestrictions && !ATRLiteManager.Global.IsCribAccessible())
                {
                    openButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
            }

            UiUtilities.GridViewDrag(gridView1);

            // A layout file that fails to load is ignored and the designer layout stays in place.
            if (File.Exists(layoutFile))
            {
                try
                {
                    gridView1.RestoreLayoutFromXml(layoutFile);
                }
                catch { }
            }

            // Clears any column filter, including one that a restored layout may carry.
            this.ClearSearch();

            // Each layout change is saved at once unless layouts are locked down; then the
            // splitter handler is also detached, so its position is never saved.
            if (!ATRLiteOptions.LockDownColumnLayouts())
            {
                gridView1.Layout += (s, e) => gridView1.SaveLayoutToXml(layoutFile);
            }
            else
            {
                this.splitterItem1.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.splitterItem1_MouseUp);
            }

            // Font
            gridView1.Appearance.Row.Font = BOL.Properties.Settings.Default.ListFont;

            // SetUpLayouts runs last because in pass-through mode it may call Advance, which can
            // already leave this screen.
            RememberSplitterLocation();
            SetUpLayouts();
        }

        private void RememberSplitterLocation()
        {
            if (File.Exists(splitterLayoutFile))
            {
                try
                {
                    layoutControl1.RestoreLayoutFromXml(splitterLayoutFile);
                }
                catch { }
            }
        }

        /// <summary>
        /// Called from splitterItem1_MouseUp, so the splitter position is saved each time a drag
        /// ends.
        /// </summary>
        private void RecordSplitterLocation()
        {
            layoutControl1.SaveLayoutToXml(splitterLayoutFile);
        }

        // Clear the search criteria
        public void ClearSearch()
        {
            // Clears only the grid's column filters; the saved text in filters is kept.
            gridView1.ClearColumnsFilter();
        }

        private void SetUpLayouts()
        {
            UserTableInfo table1 = ATRLiteManager.Global.GetUserTableInfo(1);
            UserTableInfo table2 = ATRLiteManager.Global.GetUserTableInfo(2);
            UserTableInfo table3 = ATRLiteManager.Global.GetUserTableInfo(3);
            UserTableInfo table4 = ATRLiteManager.Global.GetUserTableInfo(4);
            UserTableInfo table5 = ATRLiteManager.Global.GetUserTableInfo(5);
            UserTableInfo table6 = ATRLiteManager.Global.GetUserTableInfo(6);
            // Uses &= rather than && so every table is still set up after one of them fails.
            bool success = SetUpLayouts(table1, user1Layout, userXEntryControl1);
            success &= SetUpLayouts(table2, user2Layout, userXEntryControl2);
            success &= SetUpLayouts(table3, user3Layout, userXEntryControl3);
            success &= SetUpLayouts(table4, user4Layout, userXEntryControl4);
            success &= SetUpLayouts(table5, user5Layout, userXEntryControl5);
            success &= SetUpLayouts(table6, user6Layout, userXEntryControl6);

            _isEverythingOk = success;

            Size size = UIController.Global.GetMainPanelSize();
            // Every shown entry gets the same fixed height; for example a 625 px main panel gives
            // (625 - 25) / 6 = 100 px, with minimum and maximum both set to it.
            int height = (size.Height - 25) / 6; // should be offically 6, but size should go large if the list moves to 4 or 5 items.
            foreach (UserXEntryControl entry in _userXes)
            {
                Control control = entry;
                control.MinimumSize = new Size(control.MinimumSize.Width, height);
                control.MaximumSize = new Size(control.MaximumSize.Width, height);
            }

            // Pass-through setting: do nothing here if everything is already valid.
            if (success && ShouldLeaveWhenValid)
            {
                Advance(true, false);
                return;
            }

            // Otherwise the first table used in the current context is selected, without opening
            // the keyboard.
            if (table1.IsUsed(ATRLiteManager.Global.CurrentUserTableContext))
            {
                UserXButtonPressed(userXEntryControl1, false);
            }
            else if (table2.IsUsed(ATRLiteManager.Global.CurrentUserTableContext))
            {
                UserXButtonPressed(userXEntryControl2, false);
            }
            else if (table3.IsUsed(ATRLiteManager.Global.CurrentUserTableContext))
            {
                UserXButtonPressed(userXEntryControl3, false);
            }
            else if (table4.IsUsed(ATRLiteManager.Global.CurrentUserTableContext))
            {
                UserXButtonPressed(userXEntryControl4, false);
            }
            else if (table5.IsUsed(ATRLiteManager.Global.CurrentUserTableContext))
            {
                UserXButtonPressed(userXEntryControl5, false);
            }
            else if (table6.IsUsed(ATRLiteManager.Global.CurrentUserTableContext))
            {
                UserXButtonPressed(userXEntryControl6, false);
            }
        }

        /// <summary>
        /// Reads the bool setting named HideUser plus the table number, for example HideUser3; the
        /// cast needs a bool setting of that name.
        /// </summary>
        internal static bool HideUser(int userX)
        {
            return (bool)BOL.Properties.Settings.Default[$"HideUser{userX}"];
        }

        /// <summary>
        /// Shows or hides one entry and its layout item. Returns false only when the table is
        /// hidden by setting, yet required at start and its value is invalid; showing and hiding do
        /// not depend on the return value.
        /// </summary>
        private bool SetUpLayouts(UserTableInfo info, LayoutControlItem layout, UserXEntryControl userX)
        {
            UserTableHelper helper = new UserTableHelper(info);
            bool hideEntirely = HideUser(info.TableNumber);

            // Hidden when hidden by setting, not used in the current context, an optional table
            // entry with no table name or no rows, or when IssueTransOption is 0.
            bool shouldntShow = info == null || helper == null || hideEntirely || !info.IsUsed(ATRLiteManager.Global.CurrentUserTableContext) ||
                                (info.IsTableEntry && !info.IsRequired(ATRLiteManager.Global.CurrentUserTableContext) &&
                                    (string.IsNullOrEmpty(info.Table) || helper.CountAll() == 0)) ||
                                    info.IssueTransOption == 0; // If the user is NotUsed we want to hide that txtbox


            bool returnValue = true;

            // A hidden table cannot be filled in here, so a required one that is still invalid
            // raises an error and blocks advancing.
            if (hideEntirely && CostCenterIsRequiredAndInvalid(info))
            {
                string message = $"Cost Center {info.TableNumber} is required,\r\nbut the \"HideUser{info.TableNumber}\" option is set to TRUE.\r\nPlease see an administrator for issue access.";
                ATRLiteManager.Global.OnErrorMessage(message, true);
                returnValue = false;
            }

            // Shown entries get their table info and join _userXes; hidden ones are also made
            // invisible so they take no space.
            if (!shouldntShow)
            {
                userX.UserTableInfo = info;
                _userXes.Add(userX);
                layout.RestoreFromCustomization();
            }
            else
            {
                userX.Visible = false;
                layout.HideToCustomization();
            }

            return returnValue;
        }

        #region IHaveState members

        public UIController.States MyState
        {
            get { return UIController.States.CostCenters; }
        }
        #endregion

        /// <summary>
        /// Makes obj the current entry, highlights only it, sets the grid caption and issue state,
        /// then either loads that table's rows or switches to free text. shouldShowTextBox opens
        /// the keyboard only for free-text tables.
        /// </summary>
        private void UserXButtonPressed(UserXEntryControl obj, bool shouldShowTextBox)
        {
            if (obj.UserTableInfo == null)
            {
                return;
            }
            
            Current = obj;
            foreach (UserXEntryControl entry in _userXes)
            {
                entry.IsCurrent = (entry == obj);
            }
            
            if (!string.IsNullOrEmpty(obj.UserTableInfo.Name))
            {
                // Caption is the plural name, for example Department with a saved filter of 12
                // gives Departments - FilteredBy "12", with the keyword localized. When no filter
                // is saved, the grid's current filter is left as it is.
                string name = obj.UserTableInfo.Name + "s";
                if (filters.ContainsKey(obj.UserTableInfo.Name))
                {
                    string filterString = filters[obj.UserTableInfo.Name];
                    GridSearcher.Search(gridView1, filterString, null, null);
                    name += $" - {CommonResources.Keywords.FilteredBy} \"{filterString}\"";
                }
                gridLayoutGroup.Text = name;
            }
            
            // Issue and the open button are enabled only when all table values are OK and trigger
            // access passes.
            if (UIController.Global.UserTableValuesOk() && ATRLiteManager.Global.CheckTriggerAccess(false))
            {
                UIController.Global.SetIssueEnabled(true);
                openButton.Enabled = true;
            }
            else
            {
                UIController.Global.SetIssueEnabled(false);
                openButton.Enabled = false;
            }
            
            if (obj.UserTableInfo.IsTableEntry)
            {
                Type type = ATRLiteManager.Global.GetTypeEquivalence(obj.UserTableInfo.TableObjectType);
                // Refill the grid only when it is empty or the table type changes.
                if (gridControl1.DataSource == null || _currentGridType == null || _currentGridType != type)
                {
                    gridControl1.Enabled = !BOL.Properties.Settings.Default.DisableCostCenterGrid;
                    IList list = new UserTableHelper(obj.UserTableInfo).GetAll(false, true);
                    // Server mode is switched on only when the helper returned a DevExpress
                    // IListServer, so the grid pages data instead of holding a plain list.
                    gridControl1.ServerMode = list is DevExpress.Data.IListServer;
                    gridControl1.DataSource = list;
                    _currentGridType = type;
                }
            }
            else
            {
                // Free-text tables get an empty, disabled grid, and _currentGridType is reset so
                // the next table entry reloads its rows.
                gridControl1.Enabled = false;
                gridControl1.DataSource = new List<IPrimaryDescription>();
                _currentGridType = null;
                if (shouldShowTextBox)
                {
                    obj.GetKeyboardText();
                }
            }
        }

        private void userXEntryControl_ButtonPressed(UserXEntryControl obj)
        {
            UserXButtonPressed(obj, true);
        }

        /// <summary>
        /// The entry being filled in. Advance changes it while it scans, and it is null before the
        /// first selection.
        /// </summary>
        public UserXEntryControl Current { get; set; }

        public override void Refresh()
        {
            base.Refresh();
        }

        /// <summary>
        /// firstTimeOpening and composite stop the keyboard from opening on the entry selected
        /// next. It is used after each accepted value and once at start.
        /// </summary>
        private void Advance(bool firstTimeOpening, bool composite)
        {
            // We should not do any more work, we're already going into Disabled
            if (!_isEverythingOk)
            {
                return;
            }

            if (ShouldLeaveWhenValid)
            {
                // IndexOf(null) is -1, so the scan starts at 0. Example: Current is entry 0, entry
                // 1 is valid and entry 2 is visible but invalid, so the loop stops at 2.
                int index = 0;
                index = _userXes.IndexOf(Current) + 1;
                for (; index < _userXes.Count; index++)
                {
                    Current = _userXes[index];
                    bool isValid = Current.IsValid;
                    if (Current.Visible && !isValid)
                    {
                        break;
                    }
                }
                // No invalid entry is left after Current. Here trigger access is checked with
                // true, unlike the false used elsewhere on this screen.
                if (index == _userXes.Count)
                {
                    if (UIController.Global.UserTableValuesOk())
                    {
                        if (ATRLiteManager.Global.CheckTriggerAccess(true))
                        {
                            // Passive open is chosen only if door restrictions are off or the crib
                            // is accessible; otherwise it falls back to the ShowIssue transition.
                            if(BOL.Properties.Settings.Default.PassiveOpenOnAuthentication)
                            {
                                if (!BOL.Properties.Settings.Default.EnforceDoorRestrictions || ATRLiteManager.Global.IsCribAccessible())
                                {
                                    UIController.Global.BeginPassiveIssue();
                                    return;
                                }
                            }
                            UIController.Global.TransitionState(MyState, UIController.Transitions.ShowIssue);
                        }
                    }
                    else if (_userXes.Count > 0)
                    {
                        Current = null;
                        Advance(firstTimeOpening, composite);
                    }
                }
                else
                {
                    // The keyboard opens only when the user moved on by hand, not on first display
                    // and not for composite scans.
                    UserXButtonPressed(_userXes[index], !firstTimeOpening && !composite);
                }
            }
            else
            {
                // Without pass-through the entry stays selected and only the issue state is
                // updated.
                if (UIController.Global.UserTableValuesOk() && ATRLiteManager.Global.CheckTriggerAccess(false))
                {
                    UIController.Global.SetIssueEnabled(true);
                    openButton.Enabled = true;
                }
                else
                {
                    UIController.Global.SetIssueEnabled(false);
                    openButton.Enabled = false;
                }
            }
        }

        private bool CostCenterIsRequiredAndInvalid(UserTableInfo info)
        {
            // Required-ness is checked for the Start context, not the current one used elsewhere.
            return info.IsRequired(UserTableInfo.context.Start) && !UIController.Global.UserTableValueOk(info);
        }
        
        public void PageUp()
        {
            gridView1.MovePrevPage();
        }

        public void PageDown()
        {
            gridView1.MoveNextPage();
        }

        public void Search()
        {
            Control control = new Control();
            // The touch keyboard writes the entered text into a throwaway Control, which is then
            // read back as the search text.
            TouchKeyboardControl.ShowAsForm(control, CommonResources.ATRMessage.Search_items_for, false, 0, "");
            GridSearcher.Search(gridView1, control.Text, null, null);
            if (Current != null && Current.UserTableInfo != null && !string.IsNullOrEmpty(Current.UserTableInfo.Name))
            {
                // The search is saved under the current table's name, so UserXButtonPressed can
                // reapply it later.
                filters[Current.UserTableInfo.Name] = control.Text;
                string name = Current.UserTableInfo.Name + "s";
                name += $" - {CommonResources.Keywords.FilteredBy} \"{control.Text}\"";
                gridLayoutGroup.Text = name;
            }
        }

        public bool IsSearchable
        {
            get { return true; }
        }

        public bool QueryBarcode(string id, string barCode)
        {
            // The id is matched against each shown table's BarCodeCharacter as a string; barCode
            // itself is not looked at.
            return _userXes.Any(x => x.UserTableInfo != null && id.Equals(x.UserTableInfo.BarCodeCharacter.ToString()));
        }

        public void HandleBarcode(string id, string barCode)
        {
            HandleBarcode(id, barCode, false);
        }

        /// <summary>
        /// Assigns a scanned value to the shown table whose BarCodeCharacter matches id.
        /// SingleOrDefault throws if more than one shown entry uses that character.
        /// </summary>
        private void HandleBarcode(string id, string barCode, bool composite)
        {
            UserXEntryControl userX = _userXes.Where(o => o.UserTableInfo != null && id.Equals(o.UserTableInfo.BarCodeCharacter.ToString())).SingleOrDefault();
            if (userX != null)
            {
                // Selecting the entry first makes it Current and loads its rows into the grid, and
                // the lookup below relies on that.
                UserXButtonPressed(userX, false);
                UserTableHelper helper = new UserTableHelper(userX.UserTableInfo);
                string localId = null;
                if (userX.UserTableInfo.IsTableEntry)
                {
                    IList list = gridControl1.DataSource as IList;
                    if (list != null)
                    {
                        // Change the barcode to the new user.id if coming from CribMasterProto otherwise use the barcode in userLocalId
                        object row = list.Cast<object>()
                            .Select(o => new { o, theId = helper.GetId(o) }).Where(a => !string.IsNullOrEmpty(a.theId) && string.Equals(a.theId, barCode)).Select(a => a.o).SingleOrDefault();
                        if (row == null)
                        {
                            // Fallback on UserLocalID. The whole list is cast to IUserData, so
                            // every row must implement it. On a match the row's Id replaces
                            // barCode and its local id is kept.
                            IUserData user = list.Cast<IUserData>()
                                .Select(o => new { o, theId = helper.GetLocalId(barCode) }).Where(a => !string.IsNullOrEmpty(a.theId) && string.Equals(a.o.UserLocalID, barCode)).Select(a => a.o).SingleOrDefault();
                            if (user != null)
                            {
                                row = user;
                                localId = user.UserLocalID;
                                barCode = user.Id;
                            }
                        }
                        if (row != null)
                        {
                            // GetRowHandle maps the list index to the grid's row handle before the
                            // row is selected and focused.
                            int rowIndex = list.IndexOf(row);

                            // Postgres will trap due to the listIndex being 6 and the row handle being
                            //          5.  Postgres seems to be more strict about managing individual
                            // row handles in the data source.

                            // Make sure it also doesnt crash if the above condition happens in mssql
                            try
                            {
                                rowIndex = gridView1.GetRowHandle(rowIndex);
                                gridView1.SelectRow(rowIndex);
                                gridView1.FocusedRowHandle = rowIndex;
                            }
                            catch
                            {

                            }
                        }
                    }

                }
                else
                {
                    // Auto-truncate values longer than the cost center max length, instead
                    // of erroring out.
                    int max = helper.GetMaxLength();
                    // Example: max 10 and a 14-character scan. OK keeps the first 10 characters;
                    // Cancel returns without assigning anything.
                    if (barCode.Length > max)
                    {
                        DialogResult result = ATRLiteManager.Global.OnWarningMessage(
                            string.Format(CommonResources.ATRMessage.User_defined_field_cannot_exceed, userX.UserTableInfo.Name, max), MessageBoxButtons.OKCancel);
                        if (result == DialogResult.OK)
                        {
                            barCode = barCode.Substring(0, max);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // Current is the entry selected above; a disabled entry ignores the scan.
                if (Current.Enabled)
                {
                    int n = Current.UserTableInfo.TableNumber;
                    UserTableHelper.AssignCurrentUser(n, barCode);
                    // For free text and table rows alike, the id and the local id both get the
                    // scanned text. For a local-id match, the id gets the row's Id and the local
                    // id gets the row's local id.
                    UserTableHelper.AssignCurrentUserLocal(n, localId ?? barCode);
                    // Refreshes controls bound to ATRLiteManager.Global so they show the new value
                    // before Advance moves on.
                    bindingSource1.ResetCurrentItem();
                    Advance(false, composite);
                }
            }
        }

        private void searchButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Search();
        }

        private void clearSearchButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Drops the saved filter for the current table and resets its caption before the grid
            // filter is cleared.
            if (Current != null && Current.UserTableInfo != null && !string.IsNullOrEmpty(Current.UserTableInfo.Name))
            {
                filters.Remove(Current.UserTableInfo.Name);
                string name = Current.UserTableInfo.Name + "s";
                gridLayoutGroup.Text = name;
            }
            ClearSearch();
        }

        private void pageUpButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PageUp();
        }

        private void pageDownButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PageDown();
        }

        private bool ExceedsFieldSize()
        {
            return false;
        }

        /// <summary>
        /// A non-empty, valid entry moves on through Advance; anything else only updates the issue
        /// and open state.
        /// </summary>
        private void UserXTextEntered(UserXEntryControl userX)
        {
            if (!string.IsNullOrEmpty(userX.Text) && userX.IsValid)
            {
                Advance(false, false);
            }
            else
            {
                if (UIController.Global.UserTableValuesOk() && ATRLiteManager.Global.CheckTriggerAccess(false))
                {
                    UIController.Global.SetIssueEnabled(true);
                    openButton.Enabled = true;
                }
                else
                {
                    UIController.Global.SetIssueEnabled(false);
                    openButton.Enabled = false;
                }
            }
        }

        private void openButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UIController.Global.TransitionState(MyState, UIController.Transitions.OpenDrawer);
        }

        private void splitterItem1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            RecordSplitterLocation();
        }

        public override string Text
        {
            // The getter always returns this fixed caption; a value set is stored in the base but
            // never read back here.
            get { return "Review Cost Centers"; }
            set { base.Text = value; }
        }

        private void gridView1_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            RowClicked(e.RowHandle);
        }

        /// <summary>
        /// Acts only on clicks inside a row but outside any cell, leaving cell clicks to
        /// RowCellClick so one click is handled once.
        /// </summary>
        private void gridView1_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            var hitInfo = _gridHandler.ViewInfo.CalcHitInfo(e.Location);
            if (hitInfo.InRow && !hitInfo.InRowCell)
            {
                RowClicked(e.RowHandle);
            }
        }

        /// <summary>
        /// Assigns the clicked row's Id and UserLocalID to the current table, refreshes the
        /// bindings and advances. Rows that are not IUserData are ignored.
        /// </summary>
        private void RowClicked(int rowHandle)
        {
            if (System.Threading.Monitor.TryEnter(_clickLock))
            {
                try
                {
                    if (Current != null && Current.Enabled && gridView1 != null)
                    {
                        int userX = Current.UserTableInfo.TableNumber;
                        IUserData user = gridView1.GetRow(rowHandle) as IUserData;
                        if (user != null)
                        {
                            UserTableHelper.AssignCurrentUser(userX, user.Id);
                            UserTableHelper.AssignCurrentUserLocal(userX, user.UserLocalID);
                            bindingSource1.ResetCurrentItem();
                            Advance(false, false);
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(_clickLock);
                }
            }
        }

        /// <summary>
        /// Answers each key on its own through QueryBarcode; the result holds one entry per key
        /// given.
        /// </summary>
        public Dictionary<string, bool> QueryBarcodes(Dictionary<string, string> barCodes)
        {
            Dictionary<string, bool> answers = new Dictionary<string, bool>();
            foreach (var kvp in barCodes)
            {
                answers[kvp.Key] = QueryBarcode(kvp.Key, kvp.Value);
            }
            return answers;
        }

        /// <summary>
        /// Handles only keys that QueryBarcode accepted, as composite scans, so Advance never opens
        /// the keyboard for them.
        /// </summary>
        public void HandleBarcodes(Dictionary<string, string> barCodes)
        {
            var answers = QueryBarcodes(barCodes);
            foreach (var kvp in barCodes)
            {
                if (answers.ContainsKey(kvp.Key) && answers[kvp.Key])
                {
                    HandleBarcode(kvp.Key, kvp.Value, true);
                }
            }
        }
    }
}
