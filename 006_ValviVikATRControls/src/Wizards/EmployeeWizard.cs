/*
 * Builds and runs a DevExpress wizard for adding, editing or deleting an employee. It has one set
 * of pages for connected work (EMPLOYEE records) and a smaller set for offline work (Employee
 * records). The constructor picks pages by mode and connection through LoadPages, and
 * RefreshBindingSource then loads the chosen employee into bindingEmployee, binds the page
 * controls to it and adds or removes optional pages. Lookups and password confirmation appear as a
 * temporary page inserted at index 1, which RemoveCustomPage takes out before returning to the
 * index saved in _previousPageIndex. FinishClick validates the employee, deletes or saves it and
 * switches back to the setup screen.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Newtonsoft.Json;
using Csla.WORMapper;

using DevExpress.XtraBars;
using DevExpress.XtraEditors; 
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWizard;

using CommonResources;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Controls.Wizards;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.PropertyPage.EmployeeTabs;
using ValviVik.CribMaster.UI.PropertyPage.EmployeeControls;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Localization;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL.WxUser;
using BinaryImage = ValviVik.ATR.Data.BinaryImage;

#endregion Using directives

namespace ValviVik.ATR.Controls.Wizards
    {
    /// <summary>
    /// Employee Wizard Control
    /// </summary>
    
    public class EmployeeWizard : DevExpress.XtraEditors.XtraUserControl,
        IHaveMode, IHaveState
    {
        SynchronizationContext _context = SynchronizationContext.Current;
        /// <summary>
        /// Page objects live as long as the control. A page is shown only once LoadPages or
        /// RefreshBindingSource has put it into wizardControl.Pages, so several of these fields may
        /// never appear in a given mode.
        /// </summary>
        WizardPage pageEmployeeSearch = new WizardPage();
        WizardPage pageEmployeeInfo = new WizardPage();
        WizardPage pageCribAccess = new WizardPage();
        WizardPage pageEmployeeDefaults = new WizardPage();
        WizardPage pageEmployeeAccess = new WizardPage();
        WizardPage pageCraftCodes = new WizardPage();
        WizardPage pageCustomScreen = new WizardPage();
        /// <summary>
        /// cribAccessPage and siteAccessPage host the cribAccessControl and siteAccessControl built
        /// in the constructor. They are separate from pageCribAccess, which only gets a title and
        /// is removed in the offline path.
        /// </summary>
        WizardPage cribAccessPage = new WizardPage();
        WizardPage siteAccessPage = new WizardPage();
        /// <summary>
        /// Placeholder inserted at index 0 while a lookup or password page is shown in Add mode, so
        /// that the temporary page at index 1 lands before the employee info page.
        /// </summary>
        WizardPage pageBlank = new WizardPage();
        /// <summary>
        /// Shared data source for every lookup page; each call to ShowSearchPage replaces its
        /// DataSource with the list for that lookup.
        /// </summary>
        BindingSource bindingSearchPage=new BindingSource();
        /// <summary>
        /// The constructor overwrites this before LoadPages reads it, so the initial value matters
        /// only to code that runs earlier.
        /// </summary>
        private UIController.Mode _myMode = UIController.Mode.Delete;
        /// <summary>
        /// Builds the form, the two access controls and all pages for the given mode. The access
        /// controls are created before LoadPages because RefreshBindingSource and TogglePagesStatus
        /// use them without null checks.
        /// </summary>
        public EmployeeWizard(UIController.Mode mode)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                MultiLanguageHelper.Translate(this);
            }
            _myMode = mode;
            UIController.Global.UseTimeout = false;
            // Loaded as the offline Employee type in both connected and offline work. The password
            // handlers use only its Id, to tell whether the user is editing their own record.
            loggedEmployee = WORMapperBusinessBase<Employee>.Get(ATRLiteManager.Global.CurrentEmployee);
            siteAccessControl = new EmployeeSiteAccessCntrl();
            siteAccessControl.Dock = DockStyle.Fill;
            cribAccessControl = new EmployeeCribAccess();
            cribAccessControl.Dock = DockStyle.Fill;
            LoadPages();
            siteAccessPage.Controls.Add(siteAccessControl);
            cribAccessPage.Controls.Add(cribAccessControl);
            this.Disposed += new EventHandler(EmployeeWizard_Disposed);
        }

        /// <summary>
        /// Builds the page list from _myMode and ATRLiteManager.Connected. Edit and Delete start
        /// with the employee search page at index 0. Add and Edit get an editable info page, while
        /// Delete gets a disabled, read-only one that serves as the confirmation step. Only the
        /// connected branch adds the cost-center defaults, site access and crib access pages, and
        /// it calls RefreshBindingSource in every mode; the offline branch calls it only for Add.
        /// Nothing is built in design mode.
        /// </summary>
        private void LoadPages()
        {
            if(!DesignMode)
            {
                // edit and delete modes connected or not
                if (ATRLiteManager.Connected)
                {
                    if (_myMode == UIController.Mode.Edit ||
                        _myMode == UIController.Mode.Delete)
                    {
                        // employee search page
                        employeeSearch = new ValviVik.ATR.Controls.Screens.EmployeeSearch();
                        employeeSearch.Dock = DockStyle.Fill;
                        // Clicking a result row advances the wizard straight away through
                        // gridView1_RowCellClick, as if Next had been pressed.
                        employeeSearch.gridView1.RowCellClick += new RowCellClickEventHandler(gridView1_RowCellClick);
                        pageEmployeeSearch.Controls.Add(employeeSearch);
                        pageEmployeeSearch.Text = CommonResources.ATRMessage.Select_Employee;
                        wizardControl.Pages.Insert(0, pageEmployeeSearch);
                    }


                    // employee info, crib access and defaults pages added for add and edit modes
                    if (_myMode == UIController.Mode.Add ||
                        _myMode == UIController.Mode.Edit)
                    {
                        employeeInfo = new ValviVik.ATR.Controls.Screens.EmployeeInfo();
                        employeeInfo.Dock = DockStyle.Fill;

                        // Clicking either look-up edit opens a lookup page inside the wizard; both
                        // handlers are removed again in EmployeeWizard_Disposed.
                        employeeInfo.employeeSupervisorLookUpEdit.Click += new EventHandler(employeeSupervisorLookUpEdit_Click);
                        employeeInfo.employeeSiteIDLookUpEdit.Click += new EventHandler(employeeSiteIDLookUpEdit_Click);

                        // PasswordChanged is a static event on the EMPLOYEE type, so this
                        // subscription outlives the control unless EmployeeWizard_Disposed removes
                        // it. The handler works on _currentEmployee whichever EMPLOYEE raised the
                        // event.
                        EMPLOYEE.PasswordChanged += new EMPLOYEE.PasswordChangedEventHandler(EMPLOYEE_PasswordChanged);

                        pageEmployeeInfo.Controls.Add(employeeInfo);
                        wizardControl.Pages.Add(pageEmployeeInfo);
                        // The defaults page is created only when the cost center context is in
                        // use, and it replaces the field's initial WizardPage. Otherwise
                        // employeeDefaults stays null, which TogglePagesStatus and
                        // RefreshBindingSource check for.
                        if (BinaryImage.GetUserTableInfo().IsUsed(CribMaster.Data.Util.UserTableInfo.context.CostCenter))
                        {
                            employeeDefaults = new ValviVik.ATR.Controls.Screens.EmployeeDefaults();
                            employeeDefaults.Dock = DockStyle.Fill;
                            pageEmployeeDefaults = new WizardPage();
                            pageEmployeeDefaults.Controls.Add(employeeDefaults);
                            wizardControl.Pages.Add(pageEmployeeDefaults);
                        }
                        AddSiteAccessPage();
                    }
                    else
                    {
                        // Delete mode shows the selected employee only for confirmation, so the
                        // info page is read-only and disabled. Pressing Next on it is treated as
                        // Confirm in wizardControl1_NextClick.
                        employeeInfo = new ValviVik.ATR.Controls.Screens.EmployeeInfo();
                        employeeInfo.Dock = DockStyle.Fill;
                        employeeInfo.IsReadOnly = true;
                        employeeInfo.Enabled = false;
                        pageEmployeeInfo.Controls.Add(employeeInfo);
                        wizardControl.Pages.Add(pageEmployeeInfo);
                        pageEmployeeInfo.Text = CommonResources.ATRMessage.Confirm_Employee_to_be_Deleted;
                        wizardControl.Text = CommonResources.ATRMessage.Delete_Employee;
                        wizardControl.SelectedPage = pageEmployeeSearch;
                    }

                    if (_myMode == UIController.Mode.Add)
                    {
                        wizardControl.Text = CommonResources.ATRMessage.Add_New_Employee;
                        // A new EMPLOYEE is created here. With site filtering on, it starts with
                        // the site from DataDownloader.GetMySiteId; otherwise its site ID is an
                        // empty string.
                        _currentEmployee = WORMapperBusinessBase<EMPLOYEE>.Create();
                        _currentEmployee.EmployeeSiteID = ValviVik.ATR.BOL.Properties.Settings.Default.IsSiteFiltered() ? DataDownloader.GetMySiteId() : string.Empty;
                        wizardControl.SelectedPage = pageEmployeeInfo;
                    }

                    // In Add mode this binds the new employee to the pages. In Edit and Delete it
                    // reads employeeSearch's current selection, and it returns false without
                    // binding anything when neither an online nor an offline employee is set.
                    RefreshBindingSource();
                    // Page titles copy wizardControl.Text, so this must follow the mode-specific
                    // title assignments above. In Delete mode it also replaces the confirmation
                    // title set on pageEmployeeInfo.
                    pageEmployeeInfo.Text = wizardControl.Text;
                    pageEmployeeDefaults.Text = wizardControl.Text;
                    pageEmployeeAccess.Text = wizardControl.Text;
                    pageCribAccess.Text = wizardControl.Text;
                    pageCraftCodes.Text = wizardControl.Text;
                    pageEmployeeSearch.Text = wizardControl.Text;
                    cribAccessPage.Text = wizardControl.Text;
                    siteAccessPage.Text = wizardControl.Text;
                    pageEmployeeInfo.DescriptionText = "";
                    // select employee information
                    pageEmployeeSearch.DescriptionText = CommonResources.ATRMessage.Select_employee_and_click_Next;
                    wizardControl.FinishText =  CommonResources.ATRMessage.Confirm;
                    wizardControl.CancelText = CommonResources.Keywords.Cancel;
                    wizardControl.PreviousText = CommonResources.ATRMessage._Back;
                    wizardControl.NextText = CommonResources.ATRMessage.Next_;
                    UiUtilities.HookTextEditTagTitleClicks(this);
                }
                else
                {
                    // edit and delete modes connected or not
                    if (_myMode == UIController.Mode.Edit ||
                        _myMode == UIController.Mode.Delete)
                    {
                        // employee search page
                        employeeSearch = new ValviVik.ATR.Controls.Screens.EmployeeSearch();
                        employeeSearch.Dock = DockStyle.Fill;
                        employeeSearch.gridView1.RowCellClick += new RowCellClickEventHandler(gridView1_RowCellClick);
                        pageEmployeeSearch.Controls.Add(employeeSearch);
                        pageEmployeeSearch.Text = CommonResources.ATRMessage.Select_Employee;
                        // For Delete, the branch below overwrites this title with the delete
                        // title.
                        wizardControl.Text = "Edit Employee (Offline)";
                        wizardControl.Pages.Insert(0, pageEmployeeSearch);
                    }


                    // employee info, crib access and defaults pages added for add and edit modes
                    if (_myMode == UIController.Mode.Add ||
                        _myMode == UIController.Mode.Edit)
                    {
                        employeeInfo = new ValviVik.ATR.Controls.Screens.EmployeeInfo();
                        employeeInfo.Dock = DockStyle.Fill;

                        employeeInfo.employeeSupervisorLookUpEdit.Click += new EventHandler(employeeSupervisorLookUpEdit_Click);
                        employeeInfo.employeeSiteIDLookUpEdit.Click += new EventHandler(employeeSiteIDLookUpEdit_Click);

                        // Offline records raise the static Employee.PasswordChanged event instead,
                        // which EmployeeOffline_PasswordChanged handles and Disposed unsubscribes.
                        Employee.PasswordChanged += new Employee.PasswordChangedEventHandler(EmployeeOffline_PasswordChanged);

                        pageEmployeeInfo.Controls.Add(employeeInfo);
                        // Offline work adds no defaults, access, crib or site pages, so the
                        // employee is edited on the info page alone.
                        wizardControl.Pages.Add(pageEmployeeInfo);
                    }
                    else
                    {
                        employeeInfo = new ValviVik.ATR.Controls.Screens.EmployeeInfo();
                        employeeInfo.Dock = DockStyle.Fill;
                        employeeInfo.IsReadOnly = true;
                        employeeInfo.Enabled = false;
                        pageEmployeeInfo.Controls.Add(employeeInfo);
                        wizardControl.Pages.Add(pageEmployeeInfo);
                        pageEmployeeInfo.Text = CommonResources.ATRMessage.Confirm_Employee_to_be_Deleted;
                        wizardControl.Text = CommonResources.ATRMessage.Delete_Employee;
                        wizardControl.SelectedPage = pageEmployeeSearch;
                    }

                    if (_myMode == UIController.Mode.Add)
                    {
                        wizardControl.Text = CommonResources.ATRMessage.Add_New_Employee_Offline;
                        _currentEmployeeOffline = WORMapperBusinessBase<Employee>.Create();
                        // Offline new employees always take their site from
                        // DataDownloader.GetMySiteId, with no site-filter check, unlike the
                        // connected Add path.
                        _currentEmployeeOffline.EmployeeSiteID = DataDownloader.GetMySiteId();
                        wizardControl.SelectedPage = pageEmployeeInfo;
                        // Offline Edit and Delete bind only after a search row is chosen, through
                        // wizardControl1_NextClick.
                        RefreshBindingSource();
                    }

                    pageEmployeeInfo.Text = wizardControl.Text;
                    pageEmployeeSearch.Text = wizardControl.Text;
                    pageEmployeeInfo.DescriptionText = "";
                    // select employee information
                    pageEmployeeSearch.DescriptionText = CommonResources.ATRMessage.Select_employee_and_click_Next;//"Select an employee and click Next";
                    wizardControl.FinishText = CommonResources.ATRMessage.Confirm;//"&Confirm";
                    wizardControl.CancelText = CommonResources.Keywords.Cancel;//"&Cancel";
                    wizardControl.PreviousText = CommonResources.ATRMessage._Back;//"< &Back";
                    wizardControl.NextText = CommonResources.ATRMessage.Next_;//"&Next >";
                    UiUtilities.HookTextEditTagTitleClicks(this);
                }
            }
        }

        /// <summary>
        /// Site access is added before crib access, which fixes their order after the info and
        /// defaults pages. RefreshBindingSource may later remove either page when its control's
        /// VisibilityRule fails, and append it again at the end when the rule passes.
        /// </summary>
        private void AddSiteAccessPage()
        {
            wizardControl.Pages.Add(siteAccessPage);
            wizardControl.Pages.Add(cribAccessPage);
        }

        /// <summary>
        /// Runs the Next logic for the search page, which loads the clicked employee through
        /// RefreshBindingSource. It then steps forward itself, because calling the handler directly
        /// does not move the wizard.
        /// </summary>
        void gridView1_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // get back to add/edit/delete screen when employee is selected
            wizardControl1_NextClick(null, null);
            wizardControl.SelectedPageIndex++;
        }

        /// <summary>
        /// Shows the cached site profile list as a lookup page with the SiteID and SiteName
        /// columns, using EmployeeSiteID as the binding field on bindingEmployee.
        /// </summary>
        void employeeSiteIDLookUpEdit_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            ShowSearchPage(ValviVik.CribMaster.Data.SiteProfile.SiteProfileCache.GetList(), "EmployeeSiteID", CommonResources.ATRMessage.Click_on_the_row_to_select_Site_ID,
               new string[] { "SiteID", "SiteName" });
            this.Cursor = Cursors.Default; 
        }
        /// <summary>
        /// Builds the supervisor list and shows it as a lookup with Supervisor as the binding
        /// field. Connected work lists EMPLOYEE records; offline work lists every Employee record.
        /// </summary>
        void employeeSupervisorLookUpEdit_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;  

            if (this.employeeSearch == null) employeeSearch = new EmployeeSearch();
            if (ATRLiteManager.Connected)
            {
                IList<EMPLOYEE> emps;
                // All employees are listed when site filtering is off or the edited employee
                // belongs to the parent site, but never in Add mode. Otherwise the list is
                // narrowed to the site group plus the parent site. For example, Add mode with
                // filtering off still takes the filtered branch.
                if ((ValviVik.ATR.BOL.Properties.Settings.Default.IsSiteFiltered() == false ||
                _currentEmployee.EmployeeSiteID.Equals(
                    ValviVik.ATR.BOL.Properties.Settings.Default.MyParentSite, StringComparison.CurrentCultureIgnoreCase)) &&
                    _myMode != UIController.Mode.Add)
                {
                    emps = (IList<EMPLOYEE>)ValviVik.CribMaster.BOL.Util.ObjectListFactory.GetLookupList(typeof(EMPLOYEE), string.Empty,
                        "ID", new object[] { });
                }
                else
                {
                    // string.Format puts the site-group filter text in place of {0} and turns the
                    // doubled braces into a literal {0}. That leaves "(EmployeeSiteId <group
                    // filter> OR EmployeeSiteId={0})" for GetLookupList, whose parameter array
                    // holds only MyParentSite.
                    emps = (IList<EMPLOYEE>)ValviVik.CribMaster.BOL.Util.ObjectListFactory.GetLookupList(typeof(EMPLOYEE), string.Format("(EmployeeSiteId {0} OR EmployeeSiteId={{0}})",
                        DataDownloader.InSiteGroupFilter()),
                                             "ID", new object[] { ValviVik.ATR.BOL.Properties.Settings.Default.MyParentSite });
                }
                ShowSearchPage(emps, "Supervisor", CommonResources.ATRMessage.Click_on_the_row_to_select_Supervisor, new string[] { "Id", "Name" });
            }
            else
            {
                IList<Employee> emps = WORMapperBusinessBase<Employee>.GetAll("Id");
                ShowSearchPage(emps, "Supervisor", CommonResources.ATRMessage.Click_on_the_row_to_select_Supervisor, new string[] { "Id", "Name" });
            }
            this.Cursor = Cursors.Default; 
            
        }

        

        /// <summary>
        /// Shows a lookup as a temporary wizard page. A new SearchScreen gets bindingEmployee and
        /// BindingField as its target, and its RowSelected event closes the page again through
        /// RemoveCustomPage. Example in Add mode with the info page at index 0: the saved index is
        /// 0, pageBlank goes in at 0 and the lookup at 1, so info moves to 2. RemoveCustomPage then
        /// removes both and selects index 0, which is info again. In Edit mode the search page
        /// already holds index 0.
        /// </summary>
        private void ShowSearchPage(object DataSource, string BindingField, string HeaderText, string[] columns)
        {
            bindingSearchPage.DataSource = DataSource;
            searchScreen = new ValviVik.ATR.Controls.Screens.SearchScreen();
            searchScreen.Dock = DockStyle.Fill;
            searchScreen.RowSelected += new Action<object>(searchScreen_RowSelected);
            searchScreen.BindingTarget = bindingEmployee;
            searchScreen.BindingField = BindingField;
            searchScreen.Columns = columns;
            searchScreen.SetBindingSource(bindingSearchPage, true);
            _previousPageIndex = wizardControl.SelectedPageIndex;
            // blank page needed to show screen, add edit delete modes
            if (_myMode == UIController.Mode.Add)
            {
                wizardControl.Pages.Insert(0, pageBlank);
            }
            // A new page is built for each lookup, so pageCustomScreen always refers to the page
            // currently shown, which wizardControl1_NextClick and wizardControl_PrevClick compare
            // against.
            pageCustomScreen = new WizardPage();
            pageCustomScreen.Text = wizardControl.Text;
            pageCustomScreen.DescriptionText = HeaderText;
            // Next is disabled so the lookup can only be left by selecting a row, which calls
            // searchScreen_RowSelected, or by Back, which calls RemoveCustomPage as well.
            pageCustomScreen.AllowNext = false;
            pageCustomScreen.Controls.Add(searchScreen);
            wizardControl.Pages.Insert(1, pageCustomScreen);
            wizardControl.SelectedPage = pageCustomScreen;
        }

        /// <summary>
        /// The selected row is not used here; the handler only closes the lookup page and returns
        /// to the saved page.
        /// </summary>
        void searchScreen_RowSelected(object obj)
        {
            RemoveCustomPage();
        }

        /// <summary>
        /// Any pending changer is detached from _currentEmployee. A new PasswordChanger, carrying
        /// the new password and a credential for that employee, is then shown for confirmation on a
        /// PinChangeScreen page. Nothing is saved here: pinChangeScreen_NewPinCreated either
        /// attaches the changer or restores the old password.
        /// </summary>
        void EMPLOYEE_PasswordChanged(object sender, EventArgs e)
        {
            _currentEmployee.PasswordChanger = null;
            pwdChgr = ValviVik.CribMaster.BOL.WxUser.PasswordChanger.Create();
            pwdChgr.NewPasswd = _currentEmployee.Password;
            pwdChgr.Credential = WxCredential.Create(_currentEmployee, false);
            pwdChgr.InstructionText = ATRMessage.Confirm_Password_Change;
            // Expiry on change applies only when the logged-in user edits someone else's record;
            // for their own record the changer keeps its default.
            if (loggedEmployee.Id != this._currentEmployee.Id)
            {
                pwdChgr.ExpirePasswordImmediately = ValviVik.CribMaster.BOL.Managers.PasswordManager.GetExpireChangedPasswordOption();
            }

            // A new screen is built for each change, so the NewPinCreated handler below is bound
            // to the screen currently shown.
            if (pinChangeScreen != null)
            {                
                pinChangeScreen = null;
            }
            pinChangeScreen = new ValviVik.ATR.Controls.Screens.PinChangeScreen(_currentEmployee.Id);
            pinChangeScreen.NewPinCreated += new Action<PinChangeScreen, bool>(pinChangeScreen_NewPinCreated);
            pinChangeScreen.Dock = DockStyle.Fill;
            // With AutoSave off and no old password required, the screen only confirms the change.
            // The wizard keeps the changer and attaches it in pinChangeScreen_NewPinCreated.
            pinChangeScreen.AutoSave = false;
            pinChangeScreen.RequireOldPassword = false;
            pinChangeScreen.changer = this.pwdChgr;
            _previousPageIndex = wizardControl.SelectedPageIndex;
            // blank page needed to show screen
            if (_myMode == UIController.Mode.Add)
            {
                wizardControl.Pages.Insert(0, pageBlank);
            }
            pageCustomScreen = new WizardPage();
            pageCustomScreen.Text = wizardControl.Text;
            pageCustomScreen.DescriptionText = CommonResources.ATRMessage.Confirm_Password;
            pageCustomScreen.AllowNext = false;
            pageCustomScreen.Controls.Add(pinChangeScreen);
            pinChangeScreen.CreateChanger();
            wizardControl.Pages.Insert(1, pageCustomScreen);
            wizardControl.SelectedPage = pageCustomScreen;
        }

        /// <summary>
        /// Offline counterpart of EMPLOYEE_PasswordChanged. The ATR PasswordChanger also records
        /// the user ID and takes the stored password as the old one, and its screen receives the
        /// Employee record itself rather than an ID.
        /// </summary>
        void EmployeeOffline_PasswordChanged(object sender, EventArgs e)
        {
            _currentEmployeeOffline.PasswordChanger = null;
            pwdChgrOffline = ValviVik.ATR.BOL.PasswordChanger.Create();
            pwdChgrOffline.UserID = _currentEmployeeOffline.Id;
            pwdChgrOffline.OldPasswd = _currentEmployeeOffline.EmployeePassword;
            pwdChgrOffline.NewPasswd = _currentEmployeeOffline.Password;
            pwdChgrOffline.InstructionText = ATRMessage.Confirm_Password_Change;
            if (loggedEmployee.Id != _currentEmployeeOffline.Id)
            {
                // For another user's record, expiry is forced off here, whereas the connected
                // handler reads the option from PasswordManager.
                pwdChgrOffline.ExpirePasswordImmediately = false; 
            }

            if (pinChangeScreen != null)
            {
                pinChangeScreen = null;
            }
            pinChangeScreen = new ValviVik.ATR.Controls.Screens.PinChangeScreen(_currentEmployeeOffline);
            pinChangeScreen.NewPinCreated += new Action<PinChangeScreen, bool>(pinChangeScreen_NewPinCreated);
            pinChangeScreen.Dock = DockStyle.Fill;
            pinChangeScreen.AutoSave = false;
            pinChangeScreen.RequireOldPassword = false;
            pinChangeScreen.OfflineChanger = this.pwdChgrOffline;
            _previousPageIndex = wizardControl.SelectedPageIndex;
            // blank page needed to show screen
            if (_myMode == UIController.Mode.Add || wizardControl.Pages.Count == 0)
            {
                wizardControl.Pages.Insert(0, pageBlank);
            }
            pageCustomScreen = new WizardPage();
            pageCustomScreen.Text = wizardControl.Text;
            pageCustomScreen.DescriptionText = CommonResources.ATRMessage.Confirm_Password;
            pageCustomScreen.AllowNext = false;
            pageCustomScreen.Controls.Add(pinChangeScreen);
            pinChangeScreen.CreateChanger();
            wizardControl.Pages.Insert(1, pageCustomScreen);
            wizardControl.SelectedPage = pageCustomScreen;
        }

        /// <summary>
        /// Called by the PIN screen when the user finishes; a connected employee takes precedence
        /// over an offline one. On confirmation the prepared changer is attached to the employee.
        /// On refusal the employee's Password is reset to its EmployeePassword value, which undoes
        /// the edit. Either way the temporary page is removed.
        /// </summary>
        void pinChangeScreen_NewPinCreated(PinChangeScreen src, bool PasswordChangeConfirmed)
        {
            if (PasswordChangeConfirmed)
            {
                if (_currentEmployee != null)
                {
                    _currentEmployee.PasswordChanger = this.pwdChgr;
                }
                else
                {
                    _currentEmployeeOffline.PasswordChanger = this.pwdChgrOffline;
                }
            }
            else
            {
                if (_currentEmployee != null)
                {
                    _currentEmployee.Password = _currentEmployee.EmployeePassword;
                }
                else
                {
                    _currentEmployeeOffline.Password = _currentEmployeeOffline.EmployeePassword;
                }
            }

            RemoveCustomPage();
        }

        /// <summary>
        /// Closes whichever temporary page is open. Both screen events are unsubscribed so a
        /// discarded screen no longer calls back into the wizard, pageBlank and pageCustomScreen
        /// are taken out, and the wizard returns to _previousPageIndex. Because that index was
        /// saved before either page was inserted, removing both restores the original positions.
        /// </summary>
        private void RemoveCustomPage()
        {
            if (searchScreen != null)
                searchScreen.RowSelected -= new Action<object>(searchScreen_RowSelected);
            if (pinChangeScreen != null)
                pinChangeScreen.NewPinCreated -= new Action<PinChangeScreen, bool>(pinChangeScreen_NewPinCreated);
            wizardControl.Pages.Remove(pageBlank);
            wizardControl.Pages.Remove(pageCustomScreen);
            wizardControl.SelectedPageIndex = _previousPageIndex;
        }
        #region Interface Implementation

        #region Implement IHaveState

        /// <summary>
        /// Always reports setup mode, whatever _myMode is.
        /// </summary>
        public UIController.States MyState
        {
            get { return UIController.States.SetupMode; }
        }
        #endregion    //Implement IHaveState

        #region Implement IHaveMode

        /// <summary>
        /// Setting the mode changes how Next and Finish behave, but it does not rebuild the pages,
        /// which LoadPages built once from the constructor.
        /// </summary>
        public UIController.Mode MyMode
        {
            get { return _myMode; }
            set { _myMode = value; }
        }
        #endregion    //Implement IHaveMode
        #endregion    //Interface Implementation

        ValviVik.ATR.Controls.Screens.SearchScreen searchScreen;
        ValviVik.ATR.Controls.Screens.EmployeeSearch employeeSearch;
        ValviVik.ATR.Controls.Screens.EmployeeInfo employeeInfo;
        ValviVik.ATR.Controls.Screens.EmployeeDefaults employeeDefaults;
        ValviVik.ATR.Controls.Screens.EmployeeAccess employeeAccess;
        ValviVik.ATR.Controls.Screens.EmployeeCraftCodes employeeCraftCodes;
        EmployeeCribAccess cribAccessControl;
        EmployeeSiteAccessCntrl siteAccessControl;
        private Employee loggedEmployee;
        private int _previousPageIndex; // return to this page when dealing with a subpage, such as search page popup
        private PinChangeScreen pinChangeScreen;
        /// <summary>
        /// Only one changer is used per run: pwdChgr for connected EMPLOYEE records and
        /// pwdChgrOffline for offline Employee records.
        /// </summary>
        private ValviVik.CribMaster.BOL.WxUser.PasswordChanger pwdChgr;
        private ValviVik.ATR.BOL.PasswordChanger pwdChgrOffline;
        /// <summary>
        /// Which of these two is non-null decides between the connected and offline paths.
        /// RefreshBindingSource tests the offline one first, while pinChangeScreen_NewPinCreated
        /// and FinishClick test the connected one first.
        /// </summary>
        private EMPLOYEE _currentEmployee;
        private Employee _currentEmployeeOffline;

        // find def of current employee in the page.  Could be either online or offline.  
        private bool RefreshBindingSource()
        {
            // Returns true when an employee was bound. Outside Add mode, both current employees
            // are reloaded by Id from employeeSearch's selections, so the pages edit a loaded
            // record rather than the search row object. After binding, optional pages are removed
            // or added, and the page selected beforehand is reselected if those changes moved the
            // selection.
            bool result = false;
            if (_myMode != UIController.Mode.Add)
            {
                if (employeeSearch.CurrentEmployee != null)
                    _currentEmployee = WORMapperBusinessBase<CribMaster.Data.EMPLOYEE>.Get(employeeSearch.CurrentEmployee.Id);
                if (employeeSearch.CurrentEmployeeOffline != null)
                    _currentEmployeeOffline = WORMapperBusinessBase<Employee>.Get(employeeSearch.CurrentEmployeeOffline.Id);
            }
            if(_currentEmployeeOffline != null)
            {
                BaseWizardPage tempPage = wizardControl.SelectedPage;
                bindingEmployee.DataSource = _currentEmployeeOffline;
                pageEmployeeInfo.DescriptionText = string.Format("{0} - {1}", (_myMode == UIController.Mode.Add) ? "" : _currentEmployeeOffline.Name, ATRMessage.Name_and_ID);
                Employee loggedEmp = WORMapperBusinessBase<Employee>.Get(ATRLiteManager.Global.CurrentEmployee);
                int? myAL = loggedEmp.EmployeeAccessLevel.HasValue ? (int?)loggedEmp.EmployeeAccessLevel.Value : (int?)null;
                int? theirAL = _currentEmployeeOffline.EmployeeAccessLevel.HasValue ? (int?)_currentEmployeeOffline.EmployeeAccessLevel.Value : (int?)null;
                // Edit rights come from comparing access levels as nullable ints. With the user at
                // 5 and the employee at 3, 5 >= 3 enables the pages. If either level is null, the
                // lifted comparison is false and every page becomes read-only and disabled.
                TogglePagesStatus(myAL >= theirAL);
                employeeInfo.SetBindingSource(bindingEmployee, true);
                // Offline editing never shows the access, crib access or craft code pages, so they
                // are taken out for Add and Edit. Removing a page can move the selection, which is
                // why tempPage is reselected.
                if (_myMode != UIController.Mode.Delete)
                {
                    wizardControl.Pages.Remove(pageEmployeeAccess);
                    wizardControl.Pages.Remove(pageCribAccess);
                    wizardControl.Pages.Remove(this.pageCraftCodes);
                    if (wizardControl.SelectedPage != tempPage)
                    {
                        wizardControl.SelectedPage = tempPage;
                    }
                }
                result = true;
            }
            else if (_currentEmployee != null)
            {
                BaseWizardPage tempPage = wizardControl.SelectedPage;
                bindingEmployee.DataSource = _currentEmployee;

                EMPLOYEE loggedEmp = WORMapperBusinessBase<EMPLOYEE>.Get(ATRLiteManager.Global.CurrentEmployee);
                int? myAL = loggedEmp.EmployeeAccessLevel.HasValue ? (int?)loggedEmp.EmployeeAccessLevel.Value : (int?)null;
                int? theirAL = _currentEmployee.EmployeeAccessLevel.HasValue ? (int?)_currentEmployee.EmployeeAccessLevel.Value : (int?)null;
                TogglePagesStatus(myAL >= theirAL);

                // Description texts read "<name> - <section>" in Edit and Delete; in Add the name
                // is left blank, giving " - <section>".
                pageEmployeeDefaults.DescriptionText = string.Format("{0} - {1}", (_myMode == UIController.Mode.Add) ? "" : _currentEmployee.Name, ATRMessage.Cost_Centers);
                pageEmployeeInfo.DescriptionText = string.Format("{0} - {1}", (_myMode == UIController.Mode.Add) ? "" : _currentEmployee.Name, ATRMessage.Name_and_ID);
                employeeInfo.SetBindingSource(bindingEmployee, true);
                // In Delete mode only the read-only info page is bound, and the optional pages
                // stay as LoadPages left them.
                if (_myMode != UIController.Mode.Delete)
                {
                    if (employeeDefaults != null)
                        employeeDefaults.SetBindingSource(bindingEmployee, true);

                    // The access and craft-code controls are created on first use. Each page is
                    // shown only when its control's VisibilityRule accepts the bound employee, and
                    // the Contains checks stop repeated refreshes from adding a page or control
                    // twice.
                    if (this.employeeAccess == null)
                        this.employeeAccess = new EmployeeAccess();
                    if (employeeAccess.VisibilityRule(bindingEmployee))
                    {
                        if (!wizardControl.Pages.Contains(pageEmployeeAccess))
                            wizardControl.Pages.Add(pageEmployeeAccess);
                        employeeAccess.SetBindingSource(bindingEmployee, true);
                        employeeAccess.Dock = DockStyle.Fill;
                        if (!pageEmployeeAccess.Controls.Contains(employeeAccess))
                            pageEmployeeAccess.Controls.Add(employeeAccess);
                        pageEmployeeAccess.DescriptionText = string.Format("{0} - {1}", (_myMode == UIController.Mode.Add) ? "" : _currentEmployee.Name, ATRMessage.Access);
                    }
                    else
                        wizardControl.Pages.Remove(pageEmployeeAccess);

                    if (this.employeeCraftCodes == null)
                        employeeCraftCodes = new EmployeeCraftCodes();
                    // The craft code page needs both VisibilityRule and HasCraftCodes to pass
                    // before it is added, and it is removed only when VisibilityRule fails.
                    if (employeeCraftCodes.VisibilityRule(bindingEmployee))
                    {
                        employeeCraftCodes.SetBindingSource(bindingEmployee, true);
                        // the employee craft code control does not attempt to hide itself if the crafts are not used,
                        // so we do it here.
                        if (employeeCraftCodes.HasCraftCodes)
                        {
                            employeeCraftCodes.Dock = DockStyle.Fill;
                            if (!wizardControl.Pages.Contains(this.pageCraftCodes))
                            {
                                wizardControl.Pages.Add(this.pageCraftCodes);
                            }
                            if (!pageCraftCodes.Controls.Contains(employeeCraftCodes))
                            {
                                pageCraftCodes.Controls.Add(employeeCraftCodes);
                            }
                            pageCraftCodes.DescriptionText = string.Format("{0} - {1}", (_myMode == UIController.Mode.Add) ? "" : _currentEmployee.Name, ATRMessage.Craft_Codes);
                        }
                    }
                    else
                        wizardControl.Pages.Remove(this.pageCraftCodes);

                    cribAccessPage.DescriptionText = string.Format("{0} - {1}", (_myMode == UIController.Mode.Add) ? "" : _currentEmployee.Name, CommonResources.Keywords.CribAccess);
                    siteAccessPage.DescriptionText = string.Format("{0} - {1}", (_myMode == UIController.Mode.Add) ? "" : _currentEmployee.Name, "Site Access");
                    
                    // The crib and site pages follow the same rule, judged on
                    // bindingEmployee.Current. A page that comes back is appended after the other
                    // pages rather than returned to its earlier position.
                    if(cribAccessControl.VisibilityRule(bindingEmployee.Current))
                    {
                        cribAccessControl.SetBindingSource(bindingEmployee, true);
                        if (!wizardControl.Pages.Contains(cribAccessPage))
                            wizardControl.Pages.Add(cribAccessPage);
                    }
                    else
                        wizardControl.Pages.Remove(cribAccessPage);

                    if (siteAccessControl.VisibilityRule(bindingEmployee.Current))
                    {
                        siteAccessControl.SetBindingSource(bindingEmployee, true);
                        if (!wizardControl.Pages.Contains(siteAccessPage))
                            wizardControl.Pages.Add(siteAccessPage);
                    }
                    else
                        wizardControl.Pages.Remove(siteAccessPage);

                    if (wizardControl.SelectedPage != tempPage)
                    {
                        wizardControl.SelectedPage = tempPage;
                    }
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Switches every page control between editable and locked together, with IsReadOnly always
        /// the opposite of Enabled. employeeDefaults, employeeAccess and employeeCraftCodes may not
        /// exist yet and are skipped when null. The crib and site controls are built in the
        /// constructor and are always set.
        /// </summary>
        private void TogglePagesStatus(bool bEnable)
        {
            employeeInfo.IsReadOnly = !bEnable;
            employeeInfo.Enabled = bEnable;

            if (employeeDefaults != null)
            {
                employeeDefaults.IsReadOnly = !bEnable;
                employeeDefaults.Enabled = bEnable;
            }

            if (employeeAccess != null)
            {
                employeeAccess.IsReadOnly = !bEnable;
                employeeAccess.Enabled = bEnable;
            }

            if (employeeCraftCodes != null)
            {
                employeeCraftCodes.IsReadOnly = !bEnable;
                employeeCraftCodes.Enabled = bEnable;
            }

            cribAccessControl.IsReadOnly = !bEnable;
            cribAccessControl.Enabled = bEnable;

            siteAccessControl.IsReadOnly = !bEnable;
            siteAccessControl.Enabled = bEnable;
        }

        private void completionWizardPage1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// In Delete mode the user confirms first; a No answer, or an employee that CanDeleteKey
        /// refuses, returns to the setup screen without saving. A connected employee is removed
        /// through Delete(), while an offline one is only flagged inactive. Any path that gets past
        /// that point falls through to the save block below, which is also the Add and Edit path.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            // show the 'are you sure' screen for the delete case
            if (_myMode == UIController.Mode.Delete)
            {
                if(_currentEmployee != null)
                { 
                    if (ATRLiteManager.Global.OnWarningMessage(string.Format(CommonResources.ATRMessage.Are_you_sure_you_want_to_delete_employee, _currentEmployee.Name), MessageBoxButtons.YesNo, false) == DialogResult.Yes)
                    {
                        // check to see if employee may be deleted, if employee is used in other tables do not delete
                        if (WORMapperBusinessBase<EMPLOYEE>.CanDeleteKey(_currentEmployee.Id))
                        {
                            _currentEmployee.Delete();
                        }
                        else
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(CommonResources.ATRMessage.Employee_can_not_be_Deleted, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ATRSetupModeScreen));
                            return;
                        }
                    }
                    else
                    {
                        // cancel the save if "no" is selected from confirm delete dialog
                        UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ATRSetupModeScreen));
                        return;
                    }
                }
                else if(_currentEmployeeOffline != null)
                {
                    if (ATRLiteManager.Global.OnWarningMessage(string.Format(CommonResources.ATRMessage.Are_you_sure_you_want_to_delete_employee, _currentEmployeeOffline.Name), MessageBoxButtons.YesNo, false) == DialogResult.Yes)
                    {
                        // make sure the employee may be deleted
                        if(WORMapperBusinessBase<Employee>.CanDeleteKey(_currentEmployeeOffline.Id))
                        {
                            // Offline deletion keeps the record and sets EmployeeInactive to 1,
                            // which the save below stores along with UpdateStatus.
                            _currentEmployeeOffline.EmployeeInactive = 1;
                        }
                        else
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(CommonResources.ATRMessage.Employee_can_not_be_Deleted, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ATRSetupModeScreen));
                            return;
                        }
                    }
                    else
                    {
                        UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ATRSetupModeScreen));
                        return;
                    }
                }
            }
            
            if (_currentEmployee != null)
            {
                // Saving proceeds only when ShowWarningsOrErrors returns true; otherwise no save
                // and no screen switch happen.
                if (ExceptionHelper.ShowWarningsOrErrors(_currentEmployee))
                {
                    _currentEmployee.Save();

                    // After a connected save, DataDownloader's EmployeeMerger runs for the same Id
                    // before the success message.
                    new ValviVik.ATR.BOL.DataDownloader.EmployeeMerger(_currentEmployee.Id).DoMerge();

                    string msg = string.Empty;
                    // The message follows _myMode: Edit, Add and Delete each have their own text,
                    // and any other mode shows an empty message.
                    if (_myMode == UIController.Mode.Edit)
                        msg = ATRMessage.Save_Successful;//"Save Successful";
                    else if (_myMode == UIController.Mode.Add)
                        msg = ATRMessage.Employee_Added;//"The Employee was added.";
                    else if (_myMode == UIController.Mode.Delete)
                        msg = ATRMessage.Employee_Deleted;//"The Employee was deleted.";
                    DevExpress.XtraEditors.XtraMessageBox.Show(msg);
                    UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ATRSetupModeScreen));
                }
            }
            // offline shows exceptions if any exception the save does not continue
            else if (_currentEmployeeOffline != null)
            {
                if (ExceptionHelper.ShowWarningsOrErrors(_currentEmployeeOffline))
                {
                    // UpdateStatus is set to 1 on every offline save, for edits and deletions
                    // alike.
                    _currentEmployeeOffline.UpdateStatus = 1;
                    // The new password is encrypted into EmployeePassword only when a confirmed
                    // changer is attached and valid. A refused change left PasswordChanger null,
                    // so the stored password is kept.
                    if (pwdChgrOffline != null && _currentEmployeeOffline.PasswordChanger != null && pwdChgrOffline.IsValid)
                    {
                        _currentEmployeeOffline.EmployeePassword = ATRPasswordManager.EncryptNewPassword(_currentEmployeeOffline.Id, pwdChgrOffline.NewPasswd);
                    }
                    _currentEmployeeOffline.Save();

                    string msg = string.Empty;
                    if (_myMode == UIController.Mode.Edit)
                        msg = ATRMessage.Save_Successful;//"Save Successful";
                    else if (_myMode == UIController.Mode.Add)
                        msg = ATRMessage.Employee_Added;//"The Employee was added.";
                    else if (_myMode == UIController.Mode.Delete)
                        msg = ATRMessage.Employee_Deleted;//"The Employee was deleted.";
                    DevExpress.XtraEditors.XtraMessageBox.Show(msg);
                    UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ATRSetupModeScreen));
                }
            }
        }

        /// <summary>
        /// Cancel returns to the setup screen without saving anything.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ATRSetupModeScreen));
        }

        /// <summary>
        /// Next is handled in three cases. On the search page it refuses to advance when no
        /// employee could be bound. On a temporary lookup or password page it always refuses. In
        /// Delete mode on the info page it acts as Confirm and runs the finish logic. Every click
        /// also sets the Next caption to Confirm in Delete mode.
        /// </summary>
        private void wizardControl1_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            if (wizardControl.SelectedPage == pageEmployeeSearch)
            {
                if (!RefreshBindingSource())
                {
                    e.Handled = true;
                }
            }

            // Custom lookup and confirmation pages can only be left through their own selection
            // events or Back.
            if (wizardControl.SelectedPage == pageCustomScreen)
            {
                e.Handled = true;
            }

            if (_myMode == UIController.Mode.Delete)
                wizardControl.NextText = CommonResources.ATRMessage.Confirm;//"&Confirm";
            else
                wizardControl.NextText = CommonResources.ATRMessage.Next_;//"&Next >";

            if (_myMode == UIController.Mode.Delete && wizardControl.SelectedPage == pageEmployeeInfo)
            {
                e.Handled = true;//prevent the wizard form stepping to the next page
                wizardControl1_FinishClick(null, null);//treat this as a confirm since no other screen is displayed
                return;
            }
        }

        /// <summary>
        /// Back from a temporary page closes it and returns to the saved page. Marking the event
        /// handled stops the wizard from also stepping back a page itself.
        /// </summary>
        private void wizardControl_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            if (wizardControl.SelectedPage == pageCustomScreen)
            {
                RemoveCustomPage();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Detaches every handler this control attached to longer-lived objects. The two static
        /// PasswordChanged events matter most, because they would otherwise keep a reference to
        /// this disposed wizard and go on calling its handlers on later password changes. Both
        /// static removals run even when one was never added, which in C# does nothing.
        /// </summary>
        void EmployeeWizard_Disposed(object sender, EventArgs e)
        {
            if (this.employeeSearch != null 
                && this.employeeSearch.gridView1 != null)
                employeeSearch.gridView1.RowCellClick -= new RowCellClickEventHandler(gridView1_RowCellClick);
            if (this.employeeInfo != null
                && this.employeeInfo.employeeSupervisorLookUpEdit != null)
                this.employeeInfo.employeeSupervisorLookUpEdit.Click -= new EventHandler(employeeSupervisorLookUpEdit_Click);
            if (this.employeeInfo != null
                && this.employeeInfo.employeeSiteIDLookUpEdit != null)
                this.employeeInfo.employeeSiteIDLookUpEdit.Click -= new EventHandler(employeeSiteIDLookUpEdit_Click);
            CribMaster.Data.EMPLOYEE.PasswordChanged -= EMPLOYEE_PasswordChanged;
            Employee.PasswordChanged -= EmployeeOffline_PasswordChanged;
            this.Disposed -= EmployeeWizard_Disposed;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraWizard.WizardControl wizardControl;
        private System.Windows.Forms.BindingSource bindingEmployee;

        /// <summary>
        /// Disposes the components created in InitializeComponent; the event cleanup above runs
        /// through the Disposed event instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates wizardControl and bindingEmployee and wires the wizard's Cancel, Finish, Next
        /// and Back events to the handlers above; LoadPages fills the page list afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.bindingEmployee = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingEmployee)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.AllowPagePadding = false;
            this.wizardControl.FinishText = "&Confirm";
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.ShowHeaderImage = true;
            this.wizardControl.Text = "Edit Employee";
            this.wizardControl.UseAcceptButton = false;
            this.wizardControl.UseCancelButton = false;
            this.wizardControl.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            this.wizardControl.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl_PrevClick);
            // 
            // EmployeeWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl);
            this.Name = "EmployeeWizard";
            this.Size = new System.Drawing.Size(650, 543);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingEmployee)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
