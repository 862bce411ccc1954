using System;
using System.ComponentModel;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// An employee (table EMPLOYEE): the users of the suite and the people items are issued to.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class EMPLOYEE : PersistBase<EMPLOYEE>, Wilson.ORMapper.IObjectHelper, IComparable<EMPLOYEE>, IUserValuePrefix
    {
        #region fields
        private string _iD;
        private string _name;
        private string _employeeSiteID;
        private string _supervisor;
        private byte? _employeeAccessLevel;
        private byte? _employeeFODControl;
        private decimal? _employeeLaborRate;
        private string _badgeNumber;
        private string _user1;
        private string _user2;
        private string _user3;
        private string _user4;
        private string _user5;
        private string _user6;
        private decimal? _monthToDate;
        private decimal? _weekToDate;
        private decimal? _yearToDate;
        private string _employeePassword;
        private string _accessCode;
        private string _accessCodeEx;
        private string _employeeLocalID;
        private string _defaultLocale;
        private DateTime? _passwordExpiration;
        private bool? _loginDisabled;
        private byte? _supplierLogin;
        private string _employeeEMailAddress;
        private byte? _employeeInactive;
        private byte[] _fingerPrintTemplate;
        private DateTime? _beginTime;
        private DateTime? _endTime;
        private decimal? _pOApprovalLimit;
        private LightWeightDescription<EMPLOYEE> _supervisorDescription;
        #endregion

        #region Public Properties
        [DataObjectField(true, false)]
        [ValviVik.CribMaster.Util.DisplayColumn("Employee ID", 0)]
        public string ID
        {
            get { return _iD; }
            set
            {
                if (!(_iD == value))
                {
                    OnPropertyChanging("ID", _iD, "_iD");
                    _iD = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Name", 1)]
        public string Name
        {
            get { return _name; }
            set
            {
                if (!(_name == value))
                {
                    OnPropertyChanging("Name", _name, "_name");
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Site ID", 3)]
        public string EmployeeSiteID
        {
            get { return _employeeSiteID; }
            set
            {
                if (!(_employeeSiteID == value))
                {
                    OnPropertyChanging("EmployeeSiteID", _employeeSiteID, "_employeeSiteID");
                    _employeeSiteID = value;
                    OnPropertyChanged("EmployeeSiteID");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Supervisor", 4)]
        public string Supervisor
        {
            get { return _supervisor; }
            set
            {
                if (!(_supervisor == value))
                {
                    OnPropertyChanging("Supervisor", _supervisor, "_supervisor");
                    _supervisor = value;
                    OnPropertyChanged("Supervisor");
                }
            }
        }

        public byte? EmployeeAccessLevel
        {
            get { return _employeeAccessLevel; }
            set
            {
                if (!(System.Object.Equals(_employeeAccessLevel, value)))
                {
                    OnPropertyChanging("EmployeeAccessLevel", _employeeAccessLevel, "_employeeAccessLevel");
                    _employeeAccessLevel = value;
                    OnPropertyChanged("EmployeeAccessLevel");
                }
            }
        }

        public byte? EmployeeFODControl
        {
            get { return _employeeFODControl; }
            set
            {
                if (!(System.Object.Equals(_employeeFODControl, value)))
                {
                    OnPropertyChanging("EmployeeFODControl", _employeeFODControl, "_employeeFODControl");
                    _employeeFODControl = value;
                    OnPropertyChanged("EmployeeFODControl");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Labor Rate", 6)]
        public decimal? EmployeeLaborRate
        {
            get { return _employeeLaborRate; }
            set
            {
                if (!(System.Object.Equals(_employeeLaborRate, value)))
                {
                    OnPropertyChanging("EmployeeLaborRate", _employeeLaborRate, "_employeeLaborRate");
                    _employeeLaborRate = value;
                    OnPropertyChanged("EmployeeLaborRate");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Badge Number", 2)]
        public string BadgeNumber
        {
            get { return _badgeNumber; }
            set
            {
                if (!(_badgeNumber == value))
                {
                    OnPropertyChanging("BadgeNumber", _badgeNumber, "_badgeNumber");
                    _badgeNumber = value;
                    OnPropertyChanged("BadgeNumber");
                }
            }
        }

        public string User1
        {
            get { return _user1; }
            set
            {
                if (!(_user1 == value))
                {
                    OnPropertyChanging("User1", _user1, "_user1");
                    _user1 = value;
                    OnPropertyChanged("User1");
                }
            }
        }

        public string User2
        {
            get { return _user2; }
            set
            {
                if (!(_user2 == value))
                {
                    OnPropertyChanging("User2", _user2, "_user2");
                    _user2 = value;
                    OnPropertyChanged("User2");
                }
            }
        }

        public string User3
        {
            get { return _user3; }
            set
            {
                if (!(_user3 == value))
                {
                    OnPropertyChanging("User3", _user3, "_user3");
                    _user3 = value;
                    OnPropertyChanged("User3");
                }
            }
        }

        public string User4
        {
            get { return _user4; }
            set
            {
                if (!(_user4 == value))
                {
                    OnPropertyChanging("User4", _user4, "_user4");
                    _user4 = value;
                    OnPropertyChanged("User4");
                }
            }
        }

        public string User5
        {
            get { return _user5; }
            set
            {
                if (!(_user5 == value))
                {
                    OnPropertyChanging("User5", _user5, "_user5");
                    _user5 = value;
                    OnPropertyChanged("User5");
                }
            }
        }

        public string User6
        {
            get { return _user6; }
            set
            {
                if (!(_user6 == value))
                {
                    OnPropertyChanging("User6", _user6, "_user6");
                    _user6 = value;
                    OnPropertyChanged("User6");
                }
            }
        }

        public decimal? MonthToDate
        {
            get { return _monthToDate; }
            set
            {
                if (!(System.Object.Equals(_monthToDate, value)))
                {
                    OnPropertyChanging("MonthToDate", _monthToDate, "_monthToDate");
                    _monthToDate = value;
                    OnPropertyChanged("MonthToDate");
                }
            }
        }

        public decimal? WeekToDate
        {
            get { return _weekToDate; }
            set
            {
                if (!(System.Object.Equals(_weekToDate, value)))
                {
                    OnPropertyChanging("WeekToDate", _weekToDate, "_weekToDate");
                    _weekToDate = value;
                    OnPropertyChanged("WeekToDate");
                }
            }
        }

        public decimal? YearToDate
        {
            get { return _yearToDate; }
            set
            {
                if (!(System.Object.Equals(_yearToDate, value)))
                {
                    OnPropertyChanging("YearToDate", _yearToDate, "_yearToDate");
                    _yearToDate = value;
                    OnPropertyChanged("YearToDate");
                }
            }
        }

        public string EmployeePassword
        {
            get { return _employeePassword; }
            set
            {
                if (!(_employeePassword == value))
                {
                    OnPropertyChanging("EmployeePassword", _employeePassword, "_employeePassword");
                    _employeePassword = value;
                    OnPropertyChanged("EmployeePassword");
                }
            }
        }

        public string AccessCode
        {
            get { return _accessCode; }
            set
            {
                if (!(_accessCode == value))
                {
                    OnPropertyChanging("AccessCode", _accessCode, "_accessCode");
                    _accessCode = value;
                    OnPropertyChanged("AccessCode");
                }
            }
        }

        public string AccessCodeEx
        {
            get { return _accessCodeEx; }
            set
            {
                if (!(_accessCodeEx == value))
                {
                    OnPropertyChanging("AccessCodeEx", _accessCodeEx, "_accessCodeEx");
                    _accessCodeEx = value;
                    OnPropertyChanged("AccessCodeEx");
                }
            }
        }

        /// <summary>
        /// Whether the employee may take an item of the access code: a blank code or one starting
        /// with '-' is open to all; with extended codes (Options/UseExtendedItemAccessCodes) the
        /// code must be in the employee's comma-wrapped AccessCodeEx list, else the code's first
        /// character must be in AccessCode.
        /// </summary>
        public bool CanAccessItem(string code)
        {
            if (string.IsNullOrEmpty(code) || code[0] == '-')
                return true;
            if (GlobalSettingsCache.UseExtendedItemAccessCodes)
                return !string.IsNullOrEmpty(AccessCodeEx) && AccessCodeEx.IndexOf("," + code + ",") >= 0;
            return !string.IsNullOrEmpty(AccessCode) && AccessCode.IndexOf(code[0]) >= 0;
        }

        public string EmployeeLocalID
        {
            get { return _employeeLocalID; }
            set
            {
                if (!(_employeeLocalID == value))
                {
                    OnPropertyChanging("EmployeeLocalID", _employeeLocalID, "_employeeLocalID");
                    _employeeLocalID = value;
                    OnPropertyChanged("EmployeeLocalID");
                }
            }
        }

        public string DefaultLocale
        {
            get { return _defaultLocale; }
            set
            {
                if (!(_defaultLocale == value))
                {
                    OnPropertyChanging("DefaultLocale", _defaultLocale, "_defaultLocale");
                    _defaultLocale = value;
                    OnPropertyChanged("DefaultLocale");
                }
            }
        }

        public DateTime? PasswordExpiration
        {
            get { return _passwordExpiration; }
            set
            {
                if (!(System.Object.Equals(_passwordExpiration, value)))
                {
                    OnPropertyChanging("PasswordExpiration", _passwordExpiration, "_passwordExpiration");
                    _passwordExpiration = value;
                    OnPropertyChanged("PasswordExpiration");
                }
            }
        }

        public bool? LoginDisabled
        {
            get { return _loginDisabled; }
            set
            {
                if (!(System.Object.Equals(_loginDisabled, value)))
                {
                    OnPropertyChanging("LoginDisabled", _loginDisabled, "_loginDisabled");
                    _loginDisabled = value;
                    OnPropertyChanged("LoginDisabled");
                }
            }
        }

        /// <summary>Non-zero: the login is a supplier's (the handheld server receives for it).</summary>
        public byte? SupplierLogin
        {
            get { return _supplierLogin; }
            set
            {
                if (!(System.Object.Equals(_supplierLogin, value)))
                {
                    OnPropertyChanging("SupplierLogin", _supplierLogin, "_supplierLogin");
                    _supplierLogin = value;
                    OnPropertyChanged("SupplierLogin");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("EMail Address", 5)]
        public string EmployeeEMailAddress
        {
            get { return _employeeEMailAddress; }
            set
            {
                if (!(_employeeEMailAddress == value))
                {
                    OnPropertyChanging("EmployeeEMailAddress", _employeeEMailAddress, "_employeeEMailAddress");
                    _employeeEMailAddress = value;
                    OnPropertyChanged("EmployeeEMailAddress");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Inactive", 7)]
        public byte? EmployeeInactive
        {
            get { return _employeeInactive; }
            set
            {
                if (!(System.Object.Equals(_employeeInactive, value)))
                {
                    OnPropertyChanging("EmployeeInactive", _employeeInactive, "_employeeInactive");
                    _employeeInactive = value;
                    OnPropertyChanged("EmployeeInactive");
                }
            }
        }

        public byte[] FingerPrintTemplate
        {
            get { return _fingerPrintTemplate; }
            set
            {
                if (!(System.Object.Equals(_fingerPrintTemplate, value)))
                {
                    OnPropertyChanging("FingerPrintTemplate", _fingerPrintTemplate, "_fingerPrintTemplate");
                    _fingerPrintTemplate = value;
                    OnPropertyChanged("FingerPrintTemplate");
                }
            }
        }

        /// <summary>
        /// The time of day the employee's shift begins (column BeginTime), as a time editor takes
        /// it; null when none is set.
        /// </summary>
        public DateTime? BeginTimeValue
        {
            get { return _beginTime; }
            set
            {
                if (!(System.Object.Equals(_beginTime, value)))
                {
                    OnPropertyChanging("BeginTimeValue", _beginTime, "_beginTime");
                    _beginTime = value;
                    OnPropertyChanged("BeginTimeValue");
                }
            }
        }

        /// <summary>
        /// The time of day the employee's shift ends (column EndTime); null when none is set.
        /// </summary>
        public DateTime? EndTimeValue
        {
            get { return _endTime; }
            set
            {
                if (!(System.Object.Equals(_endTime, value)))
                {
                    OnPropertyChanging("EndTimeValue", _endTime, "_endTime");
                    _endTime = value;
                    OnPropertyChanged("EndTimeValue");
                }
            }
        }

        /// <summary>The purchase-order amount the employee may approve; null when none is set.</summary>
        public decimal? POApprovalLimit
        {
            get { return _pOApprovalLimit; }
            set
            {
                if (!(System.Object.Equals(_pOApprovalLimit, value)))
                {
                    OnPropertyChanging("POApprovalLimit", _pOApprovalLimit, "_pOApprovalLimit");
                    _pOApprovalLimit = value;
                    OnPropertyChanged("POApprovalLimit");
                }
            }
        }

        /// <summary>
        /// The employee's FOD control level as an entry of the FOD control list (system values);
        /// a null level reads as level 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Csla.NameValueListBase<int, string>.NameValuePair EmployeeFODControlLevel
        {
            get { return NameValueLists.EmployeeFODControlList.GetList().GetItemByKey(_employeeFODControl ?? 0); }
            set { EmployeeFODControl = value == null ? (byte?)null : (byte)value.Key; }
        }

        /// <summary>The name of the employee's supervisor (the Name of the Supervisor's row).</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string SupervisorName
        {
            get
            {
                if (_supervisorDescription == null)
                    _supervisorDescription = new LightWeightDescription<EMPLOYEE>("Name");
                return _supervisorDescription.GetDescription(_supervisor);
            }
        }

        /// <summary>
        /// Whether a fingerprint is enrolled for the employee (FingerPrintTemplate holds one), as
        /// the Name and ID tab shows it.
        /// </summary>
        public string BiometricRegistration
        {
            get { return _fingerPrintTemplate != null && _fingerPrintTemplate.Length > 0 ? "Registered" : "Not Registered"; }
        }

        #endregion

        /// <summary>No prefix: the employee's user fields are User1..User6.</summary>
        public string UserValuePrefix
        {
            get { return string.Empty; }
        }

        protected EMPLOYEE() { /* require use of factory methods */ }

        #region Current user

        /// <summary>
        /// Gives the ID of the employee the program works for; set by the program at log-in.
        /// When none is set, the name of the current principal is used.
        /// </summary>
        public static Func<string> CurrentUserIDProvider { get; set; }

        /// <summary>
        /// Gives the ID written into audit fields; the current user when none is set.
        /// </summary>
        public static Func<string> AuditUserIDProvider { get; set; }

        public static string GetCurrentUserId()
        {
            if (CurrentUserIDProvider != null)
                return CurrentUserIDProvider();
            System.Security.Principal.IPrincipal user = Csla.ApplicationContext.User;
            return (user != null && user.Identity != null && user.Identity.IsAuthenticated) ? user.Identity.Name : string.Empty;
        }

        public static string GetAuditUserId()
        {
            return AuditUserIDProvider != null ? AuditUserIDProvider() : GetCurrentUserId();
        }

        public static string GetCurrentUserName()
        {
            string id = GetCurrentUserId();
            EMPLOYEE employee = string.IsNullOrEmpty(id) ? null : Get(id);
            return employee != null && !string.IsNullOrEmpty(employee.Name) ? employee.Name : id;
        }

        #endregion

        #region Business methods

        // Crib and permission rows added before the save; they are written with the employee.
        private System.Collections.Generic.List<EmployeeCrib> _newCribs;
        private System.Collections.Generic.List<EmployeeSecurityExt> _newExtPermissions;

        /// <summary>
        /// Gives the employee access to a crib.
        /// </summary>
        public void AddCrib(short crib)
        {
            EmployeeCrib item = EmployeeCrib.Create();
            item.Crib = crib;
            (_newCribs ?? (_newCribs = new System.Collections.Generic.List<EmployeeCrib>())).Add(item);
        }

        /// <summary>
        /// Grants the employee a function. Full access is granted at every crib and site, so the
        /// row names neither.
        /// </summary>
        public void AddExtPermission(int functionId, ExtSecurityType type)
        {
            EmployeeSecurityExt item = EmployeeSecurityExt.Create();
            item.FunctionID = functionId;
            (_newExtPermissions ?? (_newExtPermissions = new System.Collections.Generic.List<EmployeeSecurityExt>())).Add(item);
        }

        protected override void OnSaved(TransactionContext transaction)
        {
            if (_newCribs != null)
            {
                foreach (EmployeeCrib item in _newCribs)
                {
                    item.EmployeeID = ID;
                    item.Update(transaction);
                }
                _newCribs = null;
            }
            if (_newExtPermissions != null)
            {
                foreach (EmployeeSecurityExt item in _newExtPermissions)
                {
                    item.EmployeeID = ID;
                    item.Update(transaction);
                }
                _newExtPermissions = null;
            }
            if (_securityGroups != null)
            {
                foreach (SecurityScope scope in new[] { SecurityScope.Primary, SecurityScope.Secondary })
                {
                    System.Collections.Generic.List<SecurityGrp> groups = _securityGroups[(int)scope];
                    if (groups == null)
                        continue;
                    if (scope == SecurityScope.Primary)
                        transaction.ExecuteCommand("DELETE FROM EmployeeSecurity WHERE EmployeeID = {0} AND (ScopeType = 0 OR ScopeType IS NULL)", ID);
                    else
                        transaction.ExecuteCommand("DELETE FROM EmployeeSecurity WHERE EmployeeID = {0} AND ScopeType = {1}", ID, (int)scope);
                    foreach (SecurityGrp grp in groups)
                        transaction.ExecuteCommand("INSERT INTO EmployeeSecurity (EmployeeID, SecurityGrpId, ScopeType) VALUES ({0}, {1}, {2})", ID, grp.SecurityGrpId, (int)scope);
                }
            }
            if (_passwordChanger != null)
            {
                _passwordChanger.Update(transaction);
                _passwordChanger = null;
            }
            base.OnSaved(transaction);
        }

        /// <summary>
        /// Gives the employee access to a crib (again, when its row was marked for delete).
        /// </summary>
        public void AddCrib(Crib crib)
        {
            if (crib == null)
                return;
            foreach (EmployeeCrib item in EmployeeCribList)
            {
                if (item.Crib == crib.CribMember)
                {
                    item.DeferredDelete = false;
                    return;
                }
            }
            EmployeeCrib added = EmployeeCrib.Create();
            added.EmployeeID = ID;
            added.Crib = crib.CribMember;
            EmployeeCribList.Add(added);
        }

        /// <summary>
        /// True when access is granted per site (site filtering is on), so the employee's site
        /// access applies.
        /// </summary>
        public bool IsPerSiteSecurity()
        {
            return GlobalSettingsCache.EnableSiteFiltering;
        }

        /// <summary>
        /// True for an employee of access level 3, who has access to every crib without a crib
        /// access row.
        /// </summary>
        public bool IsGlobalAccess()
        {
            return EmployeeAccessLevel == 3;
        }

        /// <summary>
        /// Takes the crib away: its row is deleted when the employee is saved.
        /// </summary>
        public void RemoveCrib(Crib crib)
        {
            if (crib == null)
                return;
            foreach (EmployeeCrib item in EmployeeCribList)
                if (item.Crib == crib.CribMember)
                    item.DeferredDelete = true;
        }

        /// <summary>
        /// Gives the employee a craft code (again, when its row was marked for delete).
        /// </summary>
        public void AddCraftCode(CraftCode craft)
        {
            if (craft == null)
                return;
            foreach (EmployeeCraft item in EmployeeCraftList)
            {
                if (string.Equals(item.CraftCode, craft.CraftCodeMember))
                {
                    item.DeferredDelete = false;
                    return;
                }
            }
            EmployeeCraft added = EmployeeCraft.Create();
            added.EmployeeID = ID;
            added.CraftCode = craft.CraftCodeMember;
            EmployeeCraftList.Add(added);
        }

        /// <summary>
        /// Takes the craft code away: its row is deleted when the employee is saved.
        /// </summary>
        public void RemoveCraftCode(CraftCode craft)
        {
            if (craft == null)
                return;
            foreach (EmployeeCraft item in EmployeeCraftList)
                if (string.Equals(item.CraftCode, craft.CraftCodeMember))
                    item.DeferredDelete = true;
        }

        #region Security groups

        // The groups of each scope (index: SecurityScope), read on first use; written to
        // EmployeeSecurity when the employee is saved.
        private System.Collections.Generic.List<SecurityGrp>[] _securityGroups;

        private System.Collections.Generic.List<SecurityGrp> SecurityGroups(SecurityScope scope)
        {
            if (_securityGroups == null)
                _securityGroups = new System.Collections.Generic.List<SecurityGrp>[2];
            int i = (int)scope;
            if (_securityGroups[i] == null)
            {
                _securityGroups[i] = new System.Collections.Generic.List<SecurityGrp>();
                if (!IsNew)
                {
                    if (scope == SecurityScope.Primary)
                        _securityGroups[i].AddRange(SecurityGrp.GetList("SecurityGrpId IN (SELECT SecurityGrpId FROM EmployeeSecurity WHERE EmployeeID = {0} AND (ScopeType = 0 OR ScopeType IS NULL))", "SecurityGrpName", ID));
                    else
                        _securityGroups[i].AddRange(SecurityGrp.GetList("SecurityGrpId IN (SELECT SecurityGrpId FROM EmployeeSecurity WHERE EmployeeID = {0} AND ScopeType = {1})", "SecurityGrpName", ID, i));
                }
            }
            return _securityGroups[i];
        }

        /// <summary>
        /// The security groups the employee belongs to for the primary crib.
        /// </summary>
        public System.Collections.Generic.List<SecurityGrp> PrimarySecurityGroupList
        {
            get { return SecurityGroups(SecurityScope.Primary); }
        }

        /// <summary>
        /// The security groups the employee belongs to for the other cribs.
        /// </summary>
        public System.Collections.Generic.List<SecurityGrp> SecondarySecurityGroupList
        {
            get { return SecurityGroups(SecurityScope.Secondary); }
        }

        /// <summary>
        /// The employee's membership of the group in the scope; null when not a member.
        /// </summary>
        public SecurityGrp FindSecurityGroup(int securityGrpId, SecurityScope scope)
        {
            return SecurityGroups(scope).Find(g => g.SecurityGrpId == securityGrpId);
        }

        public void AddSecurityGroup(SecurityGrp grp, SecurityScope scope)
        {
            if (grp != null && FindSecurityGroup(grp.SecurityGrpId, scope) == null)
            {
                SecurityGroups(scope).Add(grp);
                MarkDirty();
            }
        }

        public void RemoveSecurityGroup(SecurityGrp grp, SecurityScope scope)
        {
            if (grp != null && SecurityGroups(scope).RemoveAll(g => g.SecurityGrpId == grp.SecurityGrpId) > 0)
                MarkDirty();
        }

        public void RemoveAllSecurityGroups(SecurityScope scope)
        {
            if (SecurityGroups(scope).Count > 0)
            {
                SecurityGroups(scope).Clear();
                MarkDirty();
            }
        }

        /// <summary>
        /// The permissions the employee's groups of the scope grant, one bit a node of
        /// FunctionNames.GetBindableList (by Ordinal).
        /// </summary>
        private System.Collections.BitArray GetPermissionBits(FunctionNames.BindableList functions, SecurityScope scope)
        {
            System.Collections.BitArray bits = new System.Collections.BitArray(functions.Count);
            System.Collections.Generic.HashSet<int> granted = new System.Collections.Generic.HashSet<int>();
            foreach (SecurityGrp grp in SecurityGroups(scope))
                foreach (SecurityGrpAccess access in SecurityGrpAccess.GetList("SecurityGrpId = {0}", "FunctionID", grp.SecurityGrpId))
                    if (access.FunctionID.HasValue)
                        granted.Add(access.FunctionID.Value);
            foreach (FunctionNames.BindableObject node in functions)
                bits[node.Ordinal] = granted.Contains(node.FunctionId);
            return bits;
        }

        public System.Collections.BitArray Permissions
        {
            get { return GetPermissionBits(FunctionNames.GetBindableList(), SecurityScope.Primary); }
        }

        public System.Collections.BitArray SecondaryPermissions
        {
            get { return GetPermissionBits(FunctionNames.GetBindableList(), SecurityScope.Secondary); }
        }

        /// <summary>
        /// The permissions denied in the primary scope. The schema stores grants only, so no bit
        /// is set.
        /// </summary>
        public System.Collections.BitArray PrimaryDenyPermissions
        {
            get { return new System.Collections.BitArray(FunctionNames.GetBindableList().Count); }
        }

        /// <summary>
        /// The permissions denied in the secondary scope; as PrimaryDenyPermissions.
        /// </summary>
        public System.Collections.BitArray SecondaryDenyPermissions
        {
            get { return new System.Collections.BitArray(FunctionNames.GetBindableList().Count); }
        }

        /// <summary>
        /// Whether the employee's groups of the scope grant the "Group:Function" permission (or
        /// its whole group).
        /// </summary>
        public bool HasPermission(string permission, SecurityScope scope)
        {
            FunctionNames.BindableList functions = FunctionNames.GetBindableList();
            FunctionNames.BindableObject node = functions.Find(permission);
            if (node == null)
                return false;
            System.Collections.BitArray bits = GetPermissionBits(functions, scope);
            if (bits[node.Ordinal])
                return true;
            FunctionNames.BindableObject group = string.IsNullOrEmpty(node.FunctionName) ? null : functions.Find(node.FunctionGrpName ?? string.Empty);
            return group != null && bits[group.Ordinal];
        }

        #endregion

        /// <summary>
        /// The tool bags assigned to the employee.
        /// </summary>
        public WORMapperBusinessListBase<ToolBag> Toolbag
        {
            get { return ToolBag.GetList("EmployeeID = {0}", string.Empty, ID); }
        }

        /// <summary>
        /// The employee's ID (the key).
        /// </summary>
        public string Id
        {
            get { return ID; }
            set { ID = value; }
        }

        private static PropertyInfo<WORMapperBusinessListBase<EmployeeCraft>> EmployeeCraftListProperty =
            RegisterProperty<WORMapperBusinessListBase<EmployeeCraft>>(new PropertyInfo<WORMapperBusinessListBase<EmployeeCraft>>("EmployeeCraftList"));

        /// <summary>
        /// The employee's crafts (EmployeeCraft rows with this EmployeeID).
        /// </summary>
        public WORMapperBusinessListBase<EmployeeCraft> EmployeeCraftList
        {
            get
            {
                if (!FieldManager.FieldExists(EmployeeCraftListProperty))
                    LoadProperty(EmployeeCraftListProperty, EmployeeCraft.GetList("EmployeeID = {0}", "CraftCode", ID));
                return GetProperty(EmployeeCraftListProperty);
            }
        }

        private static PropertyInfo<WORMapperBusinessListBase<EmployeeBuyerGroup>> EmployeeBuyerGroupListProperty =
            RegisterProperty<WORMapperBusinessListBase<EmployeeBuyerGroup>>(new PropertyInfo<WORMapperBusinessListBase<EmployeeBuyerGroup>>("EmployeeBuyerGroupList"));

        /// <summary>
        /// The employee's buyer groups (EmployeeBuyerGroup rows with this EmployeeID).
        /// </summary>
        public WORMapperBusinessListBase<EmployeeBuyerGroup> EmployeeBuyerGroupList
        {
            get
            {
                if (!FieldManager.FieldExists(EmployeeBuyerGroupListProperty))
                    LoadProperty(EmployeeBuyerGroupListProperty, EmployeeBuyerGroup.GetList("EmployeeID = {0}", "BuyerGroupID", ID));
                return GetProperty(EmployeeBuyerGroupListProperty);
            }
        }

        /// <summary>
        /// Gives the employee a buyer group (again, when its row was marked for delete).
        /// </summary>
        public void AddBuyerGroup(BuyerGroup group)
        {
            if (group == null)
                return;
            foreach (EmployeeBuyerGroup item in EmployeeBuyerGroupList)
            {
                if (string.Equals(item.BuyerGroupID, group.BuyerGroupID))
                {
                    item.DeferredDelete = false;
                    return;
                }
            }
            EmployeeBuyerGroup added = EmployeeBuyerGroup.Create();
            added.EmployeeID = ID;
            added.BuyerGroupID = group.BuyerGroupID;
            EmployeeBuyerGroupList.Add(added);
        }

        /// <summary>
        /// Takes the buyer group away: its row is deleted when the employee is saved.
        /// </summary>
        public void RemoveBuyerGroup(BuyerGroup group)
        {
            if (group == null)
                return;
            foreach (EmployeeBuyerGroup item in EmployeeBuyerGroupList)
                if (string.Equals(item.BuyerGroupID, group.BuyerGroupID))
                    item.DeferredDelete = true;
        }

        /// <summary>The employee's name, as the pages that show one line for a record read it.</summary>
        public string PrimaryDescription
        {
            get { return Name; }
        }

        private static PropertyInfo<WORMapperBusinessListBase<EmployeeCrib>> EmployeeCribListProperty =
            RegisterProperty<WORMapperBusinessListBase<EmployeeCrib>>(new PropertyInfo<WORMapperBusinessListBase<EmployeeCrib>>("EmployeeCribList"));

        /// <summary>
        /// The employee's crib access (EmployeeCrib rows with this EmployeeID).
        /// </summary>
        public WORMapperBusinessListBase<EmployeeCrib> EmployeeCribList
        {
            get
            {
                if (!FieldManager.FieldExists(EmployeeCribListProperty))
                    LoadProperty(EmployeeCribListProperty, EmployeeCrib.GetList("EmployeeID = {0}", "Crib", ID));
                return GetProperty(EmployeeCribListProperty);
            }
        }

        /// <summary>
        /// The LinkedFiles.TableType of an employee's linked files.
        /// </summary>
        public int LinkedTableType
        {
            get { return 1; }
        }

        private static PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty =
            RegisterProperty<WORMapperBusinessListBase<LinkedFiles>>(new PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));

        /// <summary>
        /// The employee's linked files (LinkedFiles rows of the employee's table type keyed by ID).
        /// </summary>
        public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
        {
            get
            {
                if (!FieldManager.FieldExists(LinkedFilesListProperty))
                    LoadProperty(LinkedFilesListProperty, LinkedFiles.GetList("KeyName = {0} AND TableType = {1}", "LinkedFilesNo", ID, LinkedTableType));
                return GetProperty(LinkedFilesListProperty);
            }
        }

        private static PropertyInfo<WORMapperBusinessListBase<TRANS>> TransactionListProperty =
            RegisterProperty<WORMapperBusinessListBase<TRANS>>(new PropertyInfo<WORMapperBusinessListBase<TRANS>>("TransactionList"));

        /// <summary>
        /// The employee's transactions (TRANS rows with this Employee).
        /// </summary>
        [Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public WORMapperBusinessListBase<TRANS> TransactionList
        {
            get
            {
                if (!FieldManager.FieldExists(TransactionListProperty))
                    LoadProperty(TransactionListProperty, TRANS.GetList("Employee = {0}", "Transdate", ID));
                return GetProperty(TransactionListProperty);
            }
        }

        private static PropertyInfo<WORMapperBusinessListBase<EmployeeSite>> EmployeeSiteListProperty =
            RegisterProperty<WORMapperBusinessListBase<EmployeeSite>>(new PropertyInfo<WORMapperBusinessListBase<EmployeeSite>>("EmployeeSiteList"));

        /// <summary>
        /// The employee's site access (EmployeeSite rows with this EmployeeID).
        /// </summary>
        public WORMapperBusinessListBase<EmployeeSite> EmployeeSiteList
        {
            get
            {
                if (!FieldManager.FieldExists(EmployeeSiteListProperty))
                    LoadProperty(EmployeeSiteListProperty, EmployeeSite.GetList("EmployeeID = {0}", "SiteID", ID));
                return GetProperty(EmployeeSiteListProperty);
            }
        }

        /// <summary>
        /// The last name: the part of Name ("Last, First") before the comma; empty with no comma. The
        /// same name written back (an editor's empty value) leaves Name as it is.
        /// </summary>
        public string LastName
        {
            get
            {
                if (Name == null || Name.IndexOf(",") < 0)
                    return string.Empty;
                return Name.Remove(Name.IndexOf(","));
            }
            set { if ((value ?? string.Empty) != LastName) Name = string.Format("{0}, {1}", value, FirstName); }
        }

        /// <summary>
        /// The first name: the part of Name ("Last, First") after the comma and its space.
        /// </summary>
        public string FirstName
        {
            get
            {
                if (Name == null || Name.IndexOf(",") < 0)
                    return string.Empty;
                return Name.Remove(0, Name.IndexOf(",") + 2);
            }
            set { if ((value ?? string.Empty) != FirstName) Name = string.Format("{0}, {1}", LastName, value); }
        }

        // The table and the names of its ID and badge columns and of the name properties.
        public const string TableName = "EMPLOYEE";
        public const string FN_CM_EMPLOYEE_ID = "ID";
        public const string FN_CM_EMPLOYEE_BADGENUMBER = "BadgeNumber";
        public const string FN_CM_EMPLOYEE_LASTNAME = "LastName";
        public const string FN_CM_EMPLOYEE_FIRSTNAME = "FirstName";

        private string _password;

        /// <summary>
        /// The password as edited; the stored EmployeePassword until one is set.
        /// </summary>
        public string Password
        {
            get
            {
                if (_password == null)
                    _password = EmployeePassword;
                return _password;
            }
            set
            {
                if (!string.Equals(_password, value))
                {
                    _password = value;
                    // Back to the stored password: no change is left to confirm.
                    if (string.Equals(_password, EmployeePassword))
                        _passwordChanger = null;
                    PropertyHasChanged("Password");
                    // Static: subscribers hear of changes on every EMPLOYEE, and only when the new
                    // value differs from the stored password.
                    if (PasswordChanged != null && !string.Equals(_password, EmployeePassword))
                        PasswordChanged(this, EventArgs.Empty);
                }
            }
        }

        private ISimpleTransaction _passwordChanger;

        /// <summary>
        /// The confirmed change of the password; it writes the new password when the employee is
        /// saved.
        /// </summary>
        public ISimpleTransaction PasswordChanger
        {
            get { return _passwordChanger; }
            set
            {
                if (!object.Equals(value, _passwordChanger))
                {
                    _passwordChanger = value;
                    PropertyHasChanged("PasswordChanger");
                }
            }
        }

        public delegate void PasswordChangedEventHandler(object sender, EventArgs e);
        public static event PasswordChangedEventHandler PasswordChanged;

        /// <summary>
        /// Whether the employee holds the permission, as the installed security manager answers.
        /// </summary>
        public bool HasPermission(string permission)
        {
            Security.ICurrentUserPermissions security = Security.SecurityMgrProxy.SecurityMgr;
            return security != null && security.UserHasPermission(ID, permission);
        }

        /// <summary>
        /// Whether the employee holds the permission in a crib.
        /// </summary>
        public bool HasPermission(string permission, int nCrib)
        {
            Security.ICurrentUserPermissions security = Security.SecurityMgrProxy.SecurityMgr;
            return security != null && security.UserHasPermission(ID, permission, nCrib);
        }

        /// <summary>
        /// Whether the logged-in user may set this employee's password: the user holds
        /// "Employee:Change Password".
        /// </summary>
        public bool CurrentUserCanChangePassword()
        {
            Security.ICurrentUserPermissions security = Security.SecurityMgrProxy.SecurityMgr;
            return security != null && security.CurrentUserHasAccessTo("Employee:Change Password");
        }

        /// <summary>
        /// Whether the employee may work in the crib and holds at least one grant there (any of
        /// their grants when crib security is off).
        /// </summary>
        public bool HasAnyPermission(int nCrib)
        {
            if (!HasPermission(string.Empty, nCrib))
                return false;
            var grants = EmployeeSecurityExt.GetReadOnlyList("EmployeeID = {0}", null, ID);
            if (!GlobalSettingsCache.CribSecurity)
                return grants.Count > 0;
            Crib crib = Crib.GetCachedCrib(nCrib);
            string site = crib == null ? null : crib.SiteID;
            foreach (EmployeeSecurityExt grant in grants)
            {
                if (grant.Crib.HasValue ? grant.Crib.Value == nCrib
                    : string.IsNullOrEmpty(grant.SiteID) || string.Equals(grant.SiteID, site, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A filter on ID for the employees who hold the permission in the crib (anywhere when no
        /// crib is given); it matches no one when no employee holds it.
        /// </summary>
        public static SQLFilterBuilder GetPermissionFilter(string permission, int? nCrib)
        {
            var ids = new System.Collections.Generic.List<object>();
            foreach (EMPLOYEE employee in GetReadOnlyList(string.Empty, "ID"))
            {
                if (nCrib.HasValue ? employee.HasPermission(permission, nCrib.Value) : employee.HasPermission(permission))
                    ids.Add(employee.ID);
            }
            if (ids.Count == 0)
                return new SQLFilterBuilder("1 = 0");
            string[] marks = new string[ids.Count];
            for (int i = 0; i < marks.Length; i++)
                marks[i] = "{" + i + "}";
            return new SQLFilterBuilder("ID IN (" + string.Join(",", marks) + ")", ids.ToArray());
        }

        /// <summary>
        /// Whether the employee holds the permission in any of the cribs.
        /// </summary>
        public bool HasPermission(string permission, System.Collections.Generic.List<int> cribs)
        {
            foreach (int nCrib in cribs)
                if (HasPermission(permission, nCrib))
                    return true;
            return false;
        }

        /// <summary>
        /// Whether the employee may run a report ("Reports Plus:" permission of the report).
        /// </summary>
        public bool HasPermission(Reports report)
        {
            return HasPermission("Reports Plus:" + report.ReportName);
        }

        /// <summary>
        /// The employee's access to a site: full for the employee's own site or with no site
        /// set, else what an EmployeeSite row grants, else none.
        /// </summary>
        public SiteAccessType GetSiteAccessType(string siteID)
        {
            if (string.IsNullOrEmpty(siteID) || string.IsNullOrEmpty(EmployeeSiteID) || string.Equals(siteID, EmployeeSiteID, StringComparison.OrdinalIgnoreCase))
                return SiteAccessType.FullAccess;
            return EmployeeSite.Count("EmployeeID = {0} AND SiteID = {1}", ID, siteID) > 0 ? SiteAccessType.FullAccess : SiteAccessType.NoAccess;
        }

        /// <summary>
        /// Whether the employee holds every permission of a group (the permission names of the
        /// group are "group:..." entries) in the crib.
        /// </summary>
        public bool HasAllPermissions(string group, int nCrib)
        {
            Security.ICurrentUserPermissions security = Security.SecurityMgrProxy.SecurityMgr;
            return security != null && security.UserHasPermission(ID, group, nCrib);
        }

        #endregion

        public override object GetPrimaryKeyValue()
        {
            return _iD;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_iD";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_iD": return _iD;
                    case "_name": return _name;
                    case "_employeeSiteID": return _employeeSiteID;
                    case "_supervisor": return _supervisor;
                    case "_employeeAccessLevel": return _employeeAccessLevel;
                    case "_employeeFODControl": return _employeeFODControl;
                    case "_employeeLaborRate": return _employeeLaborRate;
                    case "_badgeNumber": return _badgeNumber;
                    case "_user1": return _user1;
                    case "_user2": return _user2;
                    case "_user3": return _user3;
                    case "_user4": return _user4;
                    case "_user5": return _user5;
                    case "_user6": return _user6;
                    case "_monthToDate": return _monthToDate;
                    case "_weekToDate": return _weekToDate;
                    case "_yearToDate": return _yearToDate;
                    case "_employeePassword": return _employeePassword;
                    case "_accessCode": return _accessCode;
                    case "_accessCodeEx": return _accessCodeEx;
                    case "_employeeLocalID": return _employeeLocalID;
                    case "_defaultLocale": return _defaultLocale;
                    case "_passwordExpiration": return _passwordExpiration;
                    case "_loginDisabled": return _loginDisabled;
                    case "_supplierLogin": return _supplierLogin;
                    case "_employeeEMailAddress": return _employeeEMailAddress;
                    case "_employeeInactive": return _employeeInactive;
                    case "_fingerPrintTemplate": return _fingerPrintTemplate;
                    case "_beginTime": return _beginTime;
                    case "_endTime": return _endTime;
                    case "_pOApprovalLimit": return _pOApprovalLimit;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_iD": _iD = (string)value; break;
                    case "_name": _name = (string)value; break;
                    case "_employeeSiteID": _employeeSiteID = (string)value; break;
                    case "_supervisor": _supervisor = (string)value; break;
                    case "_employeeAccessLevel": _employeeAccessLevel = (byte?)value; break;
                    case "_employeeFODControl": _employeeFODControl = (byte?)value; break;
                    case "_employeeLaborRate": _employeeLaborRate = (decimal?)value; break;
                    case "_badgeNumber": _badgeNumber = (string)value; break;
                    case "_user1": _user1 = (string)value; break;
                    case "_user2": _user2 = (string)value; break;
                    case "_user3": _user3 = (string)value; break;
                    case "_user4": _user4 = (string)value; break;
                    case "_user5": _user5 = (string)value; break;
                    case "_user6": _user6 = (string)value; break;
                    case "_monthToDate": _monthToDate = (decimal?)value; break;
                    case "_weekToDate": _weekToDate = (decimal?)value; break;
                    case "_yearToDate": _yearToDate = (decimal?)value; break;
                    case "_employeePassword": _employeePassword = (string)value; break;
                    case "_accessCode": _accessCode = (string)value; break;
                    case "_accessCodeEx": _accessCodeEx = (string)value; break;
                    case "_employeeLocalID": _employeeLocalID = (string)value; break;
                    case "_defaultLocale": _defaultLocale = (string)value; break;
                    case "_passwordExpiration": _passwordExpiration = (DateTime?)value; break;
                    case "_loginDisabled": _loginDisabled = (bool?)value; break;
                    case "_supplierLogin": _supplierLogin = (byte?)value; break;
                    case "_employeeEMailAddress": _employeeEMailAddress = (string)value; break;
                    case "_employeeInactive": _employeeInactive = (byte?)value; break;
                    case "_fingerPrintTemplate": _fingerPrintTemplate = (byte[])value; break;
                    case "_beginTime": _beginTime = (DateTime?)value; break;
                    case "_endTime": _endTime = (DateTime?)value; break;
                    case "_pOApprovalLimit": _pOApprovalLimit = (decimal?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(EMPLOYEE other)
        {
            return System.Collections.Generic.Comparer<string>.Default.Compare(_iD, other._iD);
        }
    }
}
