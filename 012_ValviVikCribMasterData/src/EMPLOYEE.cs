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
    public partial class EMPLOYEE : PersistBase<EMPLOYEE>, Wilson.ORMapper.IObjectHelper, IComparable<EMPLOYEE>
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
        #endregion

        #region Public Properties
        [DataObjectField(true, false)]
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

        #endregion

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

        /// <summary>
        /// The employee's ID (the key).
        /// </summary>
        public string Id
        {
            get { return ID; }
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
