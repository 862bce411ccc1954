/*
 * Runs the sign-on area where a user picks or scans an employee ID, types a password and chooses
 * an application role, all bound to a WxCredential taken from the host's binding source. An
 * employee typed, picked from the lookup grid or read by a scanner goes through CheckEmployeeId,
 * which resolves it and caches it in _currentEmployee. That cached employee, together with the
 * credential's ValidPassword flag and DisableEmployeeSearch, decides what ShowEmployeeName puts in
 * the read-only name box. The role list is filled in OnLoad. UpdateBindingSource then picks a
 * default role from a locked setting, the installed licenses or the stored local setting, and
 * SaveApplicationRole writes the choice back.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

using Csla.WORMapper;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CPPNativeProxy;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class UserLoginControl : DelayedBindingControl
    {
        /// <summary>
        /// Lookup grid attached to the user ID editor's drop-down button; it asks for its rows
        /// through GetDataEvent each time data is needed.
        /// </summary>
        private PopupGrid _popupGrid;
        /// <summary>
        /// Last employee resolved from the user ID text; CheckEmployeeId reuses it while its Id
        /// still equals the text.
        /// </summary>
        private EMPLOYEE _currentEmployee = null;
        private bool _disableEmployeeSearch;

        public UserLoginControl()
        {
            InitializeComponent();
            // The grid is sized from this control after InitializeComponent has applied the
            // resource size; for example, a control 360 wide and 112 high gives a popup 180 wide
            // and 224 high.
            _popupGrid = new PopupGrid();
            _popupGrid.TableName = EMPLOYEE.TableName;

            _popupGrid.Width = this.Width / 2;
            _popupGrid.Height = this.Height * 2;
            _popupGrid.ColumnNames = new String[] { "Id",
                                                    EMPLOYEE.FN_CM_EMPLOYEE_LASTNAME,
                                                    EMPLOYEE.FN_CM_EMPLOYEE_FIRSTNAME };
            _popupGrid.Filter = String.Empty;

            PopupGridEdit.SetDefaultPopupMinSize(userIDPopupContainer, userIDPopupContainer.Properties);
            
            _popupGrid.ColumnProfileKey = "SIGNON-EMPLOYEE";
            // The handler must be attached before Attach so the grid can ask for rows as soon as
            // it is opened.
            _popupGrid.GetDataEvent += new GetDataEventHandler(_popupGrid_GetDataEvent);
            _popupGrid.Attach(userIDPopupContainer);
            userIDPopupContainer.QueryResultValue += new QueryResultValueEventHandler(UserIDControl_QueryResultValue);
            userIDPopupContainer.LostFocus += new EventHandler(UserIDControl_LostFocus);
            passwordTextEdit.Validated += new EventHandler(passwordTextEdit_Validated);
        }

        /// <summary>
        /// Builds the filter for the employee lookup. In the SupplierPortal role it adds a
        /// SupplierLogin prefix. Every role keeps only employees whose inactive and login-disabled
        /// flags are 0 or NULL and whose access level is above 1.
        /// </summary>
        void _popupGrid_GetDataEvent(object sender, GetDataEventArgs args)
        {
            string filter = string.Empty;
            if (ContextHelper.ApplicationRoleType.SupplierPortal == ContextHelper.ApplicationRole)
            {
                filter = "SupplierLogin = 1 AND ";
            }
            // The += appends to the empty string or to the supplier prefix, whose trailing AND
            // joins the two parts.
            filter += "(EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL) AND (LOGINDISABLED=0 OR LOGINDISABLED IS NULL) AND EMPLOYEEACCESSLEVEL > 1";
            
            args.DataSource = ObjectListFactory.GetLookupList(typeof(EMPLOYEE), filter, "ID");
        }

        // Register SCAM-X scan events
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Handlers are attached only once the window exists and are removed in
            // OnHandleDestroyed, so scans stop reaching this control after its window is gone.
            BarCodeParsingManager.OnQueryBarCode += new BarCodeEventHandler(BarCodeParsingManager_OnQueryBarCode);
            BarCodeParsingManager.OnBarCode += new BarCodeEventHandler(BarCodeParsingManager_OnBarCode);
        }

        // Remove SCAM-X scan events
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // A new delegate for the same instance method counts as equal, so this removes the
            // handler attached in OnHandleCreated.
            BarCodeParsingManager.OnQueryBarCode -= new BarCodeEventHandler(BarCodeParsingManager_OnQueryBarCode);
            BarCodeParsingManager.OnBarCode -= new BarCodeEventHandler(BarCodeParsingManager_OnBarCode);
        }

        /// <summary>
        /// Tells the scan manager whether this control wants the current scan: it accepts only
        /// scans the manager reports as employee codes.
        /// </summary>
        private int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
        {
            if (!BarCodeParsingManager.IsBarCodeTypeEx(IssueLocationTypes.Employee))
            {
                return (int)QueryAcceptResult.NotAccept;
            }
            return (int)QueryAcceptResult.Accept;
        }

        /// <summary>
        /// Handles a scan. An employee code fills the user ID, and if that ID resolves, the
        /// password box is enabled and focused. The scan is reported as accepted whether or not it
        /// was an employee code.
        /// </summary>
        private int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
        {
            string scanValue;
            if (BarCodeResolver.GetBarCodeID(e.Data, out scanValue) == IssueLocationTypes.Employee)
            {
                this.UserID = scanValue;

                // Allow Login if employee is valid
                if (this.CheckEmployeeId() != null)
                {
                    this.PasswordEnabled = true;
                    this.PasswdControl.Focus();
                }

            }
            return (int)QueryAcceptResult.Accept;
        }

        [SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults")]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // setup bindings
            if (!String.IsNullOrEmpty(UserID))
            {
                // A user ID that was already filled in before load is resolved at once, so the
                // name can appear without the user leaving the field.
                _currentEmployee = CheckEmployeeId();
                if (_currentEmployee != null)
                {
                    // should we ask for password
                    if (PasswordManager.GetRequirePasswordOption())
                    {
                        // allways put focus onto password ctrl
                        BeginInvoke(new Action(() => { passwordTextEdit.Focus(); }));
                    }
                }
            }

            // setup edit field size
            int usrIdMaxLen = DatabaseHelper.GetColumnSize(typeof(EMPLOYEE), EMPLOYEE.FN_CM_EMPLOYEE_ID);
            // The ID box takes the longer of the employee ID and badge number column sizes; for
            // example, sizes of 15 and 20 give a limit of 20.
            int badgeMaxLen = DatabaseHelper.GetColumnSize(typeof(EMPLOYEE), EMPLOYEE.FN_CM_EMPLOYEE_BADGENUMBER);
            this.userIDPopupContainer.Properties.MaxLength = Math.Max(usrIdMaxLen, badgeMaxLen);
            
            //Forgot Password feature generates a coded password which may be much longer than someone might choose.  
            //Don't allow masked password fields to limit their text length.
            this.passwordTextEdit.Properties.MaxLength = 255;

            // Runs last, so the role combo has no items until load finishes.
            LoadApplicationRole();
        }

        protected override void SetError(Control control, string errorText,  ErrorType errorType)
        {
            // ignore errors
        }

        /// <summary>
        /// Supplier mode offers only the Supplier role, read-only. Other modes offer C3 and
        /// Requester, and the list is made read-only when IsLockedRole reports a locked role.
        /// </summary>
        private void LoadApplicationRole()
        {
            if (ContextHelper.ApplicationRole != ContextHelper.ApplicationRoleType.Supplier)
            {
                applicationRoleComboBoxEdit.Properties.Items.Add(ContextHelper.ApplicationRoleType.C3);
                applicationRoleComboBoxEdit.Properties.Items.Add(ContextHelper.ApplicationRoleType.Requester);
            }
            else
            {
                applicationRoleComboBoxEdit.Properties.Items.Add(ContextHelper.ApplicationRoleType.Supplier);
                applicationRoleComboBoxEdit.Properties.ReadOnly = true;
            }

            if (IsLockedRole())
            {
                applicationRoleComboBoxEdit.Properties.ReadOnly = true;
            }
        }

        /// <summary>
        /// Chooses the role in this order: a locked role wins. Otherwise, when there are no Axis
        /// licenses and at least one scan license, Requester is chosen. Otherwise the stored
        /// CribMasterRole value is used if it is a defined enum value. If none of these apply, the
        /// credential keeps its role.
        /// </summary>
        public static void SetDefaultApplicationRole(WxCredential credential)
        {
            CMLicenseManager licenseManager = null;
            ContextHelper.ApplicationRoleType lockedRole;
            if (IsLockedRole(out lockedRole))
            {
                credential.ApplicationRole = lockedRole;
            }
            else if ((licenseManager = LicensingHelper.LicenseManager) != null && 

                //Only have C3 license and Requester license available.   
                //We can't know if the user needs to use certain C3 features or Requester features. 
                //Let him / her choose in the login screen.
                licenseManager.GetEncodedLicenseCount(LicenseManagerBase.LicenseType.Axis) == 0 &&
                licenseManager.GetEncodedLicenseCount( LicenseManagerBase.LicenseType.scan) > 0
                 
                )
            {
                credential.ApplicationRole = ContextHelper.ApplicationRoleType.Requester;
            }
            else
            {
                // Falls back to 0 when the setting has not been written; SaveApplicationRole
                // stores the combo's selected index here.
                int appRoleMode = LocalSettingsCache.Get("Settings", "CribMasterRole", 0);
                if (Enum.IsDefined(typeof(ContextHelper.ApplicationRoleType), appRoleMode))
                {
                    credential.ApplicationRole = (ContextHelper.ApplicationRoleType)(appRoleMode);
                }
            }
        }

        /// <summary>
        /// A current role of ReadOnly always locks. Otherwise the LockApplicationRole app setting
        /// locks to Requester or C3 when it matches either name, ignoring case; for example,
        /// "requester" locks to Requester. Any other value or a missing key leaves the role
        /// unlocked.
        /// </summary>
        public static bool IsLockedRole(out ContextHelper.ApplicationRoleType lockedRole)
        {
            // This key overrides any other setting
            if (ContextHelper.ApplicationRole == ContextHelper.ApplicationRoleType.ReadOnly)
            {
                lockedRole = ContextHelper.ApplicationRoleType.ReadOnly;
                return true;
            }
            
            // assume not locked
            lockedRole = ContextHelper.ApplicationRoleType.None;

            string lockRole = ConfigurationManager.AppSettings["LockApplicationRole"];
            if (ContextHelper.ApplicationRoleType.Requester.ToString().Equals(lockRole, StringComparison.OrdinalIgnoreCase))
            {
                lockedRole = ContextHelper.ApplicationRoleType.Requester;
            }
            else if(ContextHelper.ApplicationRoleType.C3.ToString().Equals(lockRole, StringComparison.OrdinalIgnoreCase))
            {
                lockedRole = ContextHelper.ApplicationRoleType.C3;
            }

            return (lockedRole != ContextHelper.ApplicationRoleType.None);
        }

        /// <summary>
        /// Overload for callers that need only the yes/no answer.
        /// </summary>
        public static bool IsLockedRole()
        {
            ContextHelper.ApplicationRoleType lockedRole;
            return IsLockedRole(out lockedRole);
        }

        /// <summary>
        /// Supplier mode is skipped because LoadApplicationRole already fixes its single role. With
        /// no current credential, nothing is set.
        /// </summary>
        private void SetDefaultApplicationRole()
        {
            if (ContextHelper.ApplicationRole != ContextHelper.ApplicationRoleType.Supplier)
            {
                WxCredential credential = credentialBindingSource.Current as WxCredential;
                if (credential != null)
                {
                    SetDefaultApplicationRole(credential);
                }
            }
        }

        public void SaveApplicationRole()
        {
            if (ContextHelper.ApplicationRole != ContextHelper.ApplicationRoleType.Supplier)
            {
                // Stores the selected index, not the enum value, and SetDefaultApplicationRole
                // reads it back as an enum.
                LocalSettingsCache.Write("Settings", "CribMasterRole", applicationRoleComboBoxEdit.SelectedIndex);
            }
        }

        /// <summary>
        /// Fires when a row is chosen in the lookup grid. The chosen employee is cached directly,
        /// so CheckEmployeeId later finds its Id equal to the text and skips another lookup.
        /// </summary>
        private void UserIDControl_QueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            if (e.Value is EMPLOYEE)
            {
                _currentEmployee = (EMPLOYEE)e.Value;
                UserID = _currentEmployee.Id;
                ShowEmployeeName();
                PasswordEnabled = true;
                PasswdControl.Focus();
            }
        }
        
        private void UserIDControl_LostFocus(object sender, EventArgs e)
        {
            // The returned employee is not needed here; the call only refreshes _currentEmployee
            // before the name is shown.
            CheckEmployeeId();
            ShowEmployeeName();
        }

        private void passwordTextEdit_Validated(object sender, EventArgs e)
        {
            ShowEmployeeName();
        }
        
        /// <summary>
        /// Looks the employee up again only when nothing is cached or the text no longer equals the
        /// cached Id. An empty user ID skips the lookup. On success the text is replaced by the
        /// employee's Id, so a badge or other value the lookup accepts is shown as the canonical
        /// ID.
        /// </summary>
        protected EMPLOYEE CheckEmployeeId()
        {
            // validate the UserID
            if (_currentEmployee == null || !_currentEmployee.Id.Equals(UserID))
            {
                if ((!String.IsNullOrEmpty(UserID)) && EMPLOYEE.ResolveEmployee(out _currentEmployee, UserID))
                {
                    UserID = _currentEmployee.Id;
                }
                
                ShowEmployeeName();
            }

            return _currentEmployee;
        }

        /// <summary>
        /// Has three outcomes. With a resolved employee and credential, it shows the name if the
        /// password is valid or employee search is allowed. When search is disabled and an ID was
        /// typed, it shows a fixed prompt so the name does not reveal whether the ID exists. In
        /// every other case it clears the box.
        /// </summary>
        private void ShowEmployeeName()
        {
            // show the employee name if valid userId & Password
            WxCredential credential = credentialBindingSource.Current as WxCredential;
            if (_currentEmployee != null && credential != null)
            {
                if (/* password is valid*/credential.ValidPassword
                    || /*employee search allowed*/!DisableEmployeeSearch)
                {
                    Username = _currentEmployee.Name;
                    return;
                }
            }

            if (DisableEmployeeSearch && !String.IsNullOrEmpty(UserID))
            {
                // Hardcoded string for backwards compability
                Username = "Enter employee and password";
                return;
            }

            Username = String.Empty;
        }

        #region Public Interface

        /// <summary>
        /// Hiding the drop-down button takes away the lookup grid. In that case ShowEmployeeName
        /// withholds the name until the password is valid.
        /// </summary>
        public bool DisableEmployeeSearch
        {
            get
            {
                return _disableEmployeeSearch;
            }
            set
            {
                _disableEmployeeSearch = value;
                // Buttons[0] is the single drop-down button that InitializeComponent adds to the
                // user ID editor.
                userIDPopupContainer.Properties.Buttons[0].Enabled = !_disableEmployeeSearch;
                userIDPopupContainer.Properties.Buttons[0].Visible = !_disableEmployeeSearch;
            }
        }

        public PopupContainerEdit UserIDControl
        {
            get { return userIDPopupContainer; }
        }

        public string UserID
        {
            get
            {
                // Returns an empty string instead of throwing when the editor has not been
                // created.
                if (userIDPopupContainer == null)
                    return string.Empty;

                return UserIDControl.Text;
            }
            set
            {
                if (userIDPopupContainer != null)
                    UserIDControl.Text = value;
            }
        }
        
        public TextEdit UsernameControl
        {
            get { return nameTextEdit; }
        }

        public string Username
        {
            get
            {
                if (nameTextEdit == null)
                    return string.Empty;

                return nameTextEdit.Text;
            }
            set
            {
                if (nameTextEdit != null)
                    nameTextEdit.Text = value;
            }
        }

        public TextEdit PasswdControl
        {
            get { return passwordTextEdit; }
        }

        public string Passwd
        {

            get
            {
                if (passwordTextEdit == null)
                    return string.Empty;

                return passwordTextEdit.Text;
            }
            set
            {
                if (passwordTextEdit != null)
                    passwordTextEdit.Text = value;
            }
        }

        public SimpleButton ChangePasswdControl
        {
            get { return btnChgPasswd; }
        }

        /// <summary>
        /// Reads and sets Enabled through the layout item's hosted control, which is the password
        /// box; it reports false when either object is missing.
        /// </summary>
        public bool PasswordEnabled
        {
            get { return passwordLayoutControl != null && passwordLayoutControl.Control != null && passwordLayoutControl.Control.Enabled; }
            set
            {
                if (passwordLayoutControl != null && passwordLayoutControl.Control != null)
                    passwordLayoutControl.Control.Enabled = value;
            }
        }

        /// <summary>
        /// Same pattern as PasswordEnabled, applied to the change-password button.
        /// </summary>
        public bool ChangePasswordButtonEnabled
        {
            get { return btnChgPasswdLayoutControl != null && btnChgPasswdLayoutControl.Control != null && btnChgPasswdLayoutControl.Control.Enabled; }
            set
            {
                if (btnChgPasswdLayoutControl != null && btnChgPasswdLayoutControl.Control != null)
                    btnChgPasswdLayoutControl.Control.Enabled = value;
            }
        }
        #endregion

        /// <summary>
        /// Binds the editors to the host's current object and only then applies the default role,
        /// because the default is written into that bound credential.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
            credentialBindingSource.DataSource = src.Current;
            this.SetDefaultApplicationRole();
        }


        private void applicationRoleComboBoxEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks the editor events that were attached in the constructor before the
            // components are disposed.
            if (userIDPopupContainer != null)
            {
                userIDPopupContainer.QueryResultValue -= new QueryResultValueEventHandler(UserIDControl_QueryResultValue);
                userIDPopupContainer.LostFocus -= new EventHandler(UserIDControl_LostFocus);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
