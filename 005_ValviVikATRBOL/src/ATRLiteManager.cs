/*
 * Keeps the terminal's employee session state and the list of transactions that are still pending,
 * and saves those transactions. It tracks the current, authenticated and previous employee and
 * their user fields, and falls back to a configured default employee. Setting CurrentEmployee
 * changes the UI language and raises events before it updates the global current employee. It then
 * applies the fetch-once package and moves any in-progress transactions to the new employee.
 * Saving pending transactions stores each one, copies it into the local checkout and serial
 * records, and leaves failed entries pending. The private constructor connects the data-layer
 * hooks and installs do-nothing delegates, and the single instance is reached through Global.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Csla.WORMapper;
using log4net;
using log4net.Config;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Data;
using ValviVik.ATR.MachineManagement;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using AtrOperationMode = ValviVik.CribMaster.BOL.ATR.ATRTransType;


namespace ValviVik.ATR.BOL
{
    public partial class ATRLiteManager : IDisposable, IComponent
    {
        #region Fields
        /// <summary>
        /// Cached record of the configured default employee, shared by every instance because it is
        /// static. The DefaultUser getters load it on first use through RefreshDefaultEmployee. If
        /// the lookup returns null the cache stays null, and each later read tries again.
        /// </summary>
        private static Employee _defaultEmployee = null;
        private string _authenticatedEmployee = null;
        private string _authenticatedEmployeeLocalId = null;
        private string _authenticatedUser1 = null;
        private string _authenticatedUser2 = null;
        private string _authenticatedUser3 = null;
        private string _authenticatedUser4 = null;
        private string _authenticatedUser5 = null;
        private string _authenticatedUser6 = null;
        private string _TransReason = null;

        private Employee _currentEmp;
        private Employee _authenticatedEmp;
        /// <summary>
        /// Session timestamps. Only index 0 is written in this class: the CurrentEmployee setter
        /// sets it to the local time on every non-empty login.
        /// </summary>
        private DateTime[] _EmployeeSessionTime = new DateTime[2] { DateTime.MinValue, DateTime.MinValue };
        internal string SystemDefaultLanguage = String.Empty;

        private bool _upgradeReady = false;
        private CultureInfo[] allCultures;

        private static object _itemsoutexistLock = new object();

        private bool _downloadingUpdate = false;
        private bool _upgrading = false;

        public Action<int> AdditionalCribDelegate;

        private List<System.Timers.Timer> _timers = new List<System.Timers.Timer>();

        private bool _downloading = true;
        static readonly int TIMER_FUZZ = 5;

        private object _syncIdleTime = new object();
        private DateTime _idleTime = DateTime.Now;

        private int _uploadInterval;
        private int _downLoadInterval;
        private int _fullSyncInterval;
        private int _uploadBusy = 0;
        private DateTime _lastUpload;
        private DateTime _lastDownload;
        private DateTime _lastFullSync;
        private DateTime _lastNetStatCheck;
        private int _netStatBusy = 0;
        private DateTime _lastNetStatReport = DateTime.MinValue;
        private bool _bLastReportError = false;

        private Dictionary<Type, Type> _equivalences;

        private static bool _alreadyShowedRegistrationForm = false;

        static string[] _edrawerOnlineCallers = { "GLOBAL_SYNCING", "BIRTHANNOUNCEMENT", "LOG", "PINGELAPSED", "INITIALIZE", "DOWNLOAD", "BUILDADMINMODESTATETRANSITIONS" };

        static string[] _syncModeOnlineCallers = { "ATRRETURNMANAGER", "EMPLOYEEINFO", "EMPLOYEEWIZARD" , "EMPLOYEESEARCH" , "ATRSETUPMODESCREEN" , "ATRSETUPMODESCREEN"
                                                 , "ATRLITEMANAGER.INITIALIZE", "RETURNSCREEN.RETURNSCREEN" , "TRANSACTIONSCREEN.GETDATA" , "SHOWADMINSCREEN" , "GRIDVIEW2_ROWCELLSTYLE", "CHECKFORNETSTATREPORTIN"
                                                 , "DATAUPLOADER.UPLOADPENDINGTRANSACTIONS" , "MAINFORM.GLOBAL_SYNCING" , "DATADOWNLOADER.DOWNLOAD" , "ATRLITEMANAGER.BIRTHANNOUNCEMENT" , "DATADOWNLOADER.GETMYSITEID", "ATRLITEMANAGER.PINGELAPSED"};

        static bool _connected = false;

        private IssueManager _filterIssueManager = null;
        private SQLFilterBuilder _filterIssue = null;
        private IssueManager.Criteria _filterCriteria = null;

        private List<object[]> _cachedStationFilteredList = null;
        private object _lockIssueFilteredBins = new object();
        private string _userLocal1;
        private string _userLocal2;
        private string _userLocal3;
        private string _userLocal4;
        private string _userLocal5;
        private string _userLocal6;
        private string _user1;
        private string _user2;
        private string _user3;
        private string _user4;
        private string _user5;
        private string _user6;
        private IssueManager _currentIssueManager;
        private DateTime? _lastUploadTime = null;

        object _pingLocker = new object();

        /// <summary>
        /// Lock around _pendingTrans and around the in-progress transactions from
        /// Global.GetPendingTransactionsInProgress. It is held by both SavePendingTranses overloads
        /// and by every SetPendingTransesTo method, so reassigning and saving never overlap.
        /// </summary>
        object _pendingTransSyncer = new object();
        #endregion Fields

        #region Properties

        public WO CurrentWO { get; set; }
        
        public ValviVik.CribMaster.Data.Util.UserTableInfo.context CurrentUserTableContext { get; set; }

        

        /// <summary>
        /// Asks the data layer's EMPLOYEE.CurrentUserIDProvider for the user. The constructor sets
        /// that provider to idProvider, which returns CurrentEmployee. So this normally gives the
        /// current employee id, or the configured DefaultEmployee when that id is null or empty.
        /// </summary>
        public string CurrentEmployeeOrDefault
        {
            get
            {
                var emp = ValviVik.CribMaster.Data.EMPLOYEE.CurrentUserIDProvider();
                if (!string.IsNullOrEmpty(emp))
                {
                    return emp;
                }
                else
                {
                    return DefaultEmployee;
                }
            }
        }

        public string CurrentEmployee
        {
            get
            {
                return Employee.CurrentEmployee;
            }
            set
            {
                // The setter runs when the new value is empty, when no one is current, or when the
                // value differs by an ordinal, case-sensitive compare. Example: with "E1" current,
                // setting "E1" does nothing, but setting "e1" runs the whole login path.
                if (String.IsNullOrEmpty(value) || String.IsNullOrEmpty(Employee.CurrentEmployee) || !String.Equals(Employee.CurrentEmployee, value))
                {
                    // Logout happens only when a current employee is cleared. It copies the
                    // employee and the six current user fields into the Previous properties. The
                    // else branch covers login and switching. It is also reached when an empty
                    // value is set and no one was current, so Employee.Get is then called with
                    // that empty value.
                    if ((String.IsNullOrEmpty(value) && !String.IsNullOrEmpty(Employee.CurrentEmployee)))
                    {
                        //Logging out
                        PreviousEmployee = Employee.CurrentEmployee;
                        PreviousUser1 = CurrentUser1;
                        PreviousUser2 = CurrentUser2;
                        PreviousUser3 = CurrentUser3;
                        PreviousUser4 = CurrentUser4;
                        PreviousUser5 = CurrentUser5;
                        PreviousUser6 = CurrentUser6;
                        EmployeeLanguage = String.Empty;
                        _currentEmp = null;
                    }
                    else
                    {
                        //Logging in or switching
                        _currentEmp = Employee.Get(value);
                        // If no employee record is found, the language falls back to
                        // DefaultLanguage from the application settings.
                        EmployeeLanguage = (_currentEmp != null ? _currentEmp.DefaultLocale : Properties.Settings.Default.DefaultLanguage);
                    }

                    // This runs before Employee.CurrentEmployee is updated. Handlers of
                    // CurrentEmployeeLanguageChanged that read CurrentEmployee therefore still see
                    // the previous id.
                    OnCurrentEmployeeLanguageChanged(EmployeeLanguage);

                    //Let the current employee be instantly available at a global level
                    Employee.CurrentEmployee = value;
                    // The fetch-once package is fetched after the global current employee is set,
                    // so it is loaded for the new id (or the empty one).
                    Global.GetAndApplyFetchOncePackage(Employee.CurrentEmployee);

                    if (!string.IsNullOrEmpty(value))
                    {
                        //Attached pending transactions in progress to the logged-in employee
                        SetPendingTransesToEmployee(value);
                    }

                    //Raise notifications of current employee change
                    string msg = _currentEmp == null ? String.Empty : String.Format(CommonResources.ATRMessage.LOGGEDIN, _currentEmp.EmployeeLocalID, _currentEmp.Name);
                    OnCurrentUserChanged(msg);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        Logger.InfoFormat("Employee login attempt: {0}", msg);
                    }
                    if (!String.IsNullOrEmpty(value))
                    {
                        // The session start time is taken only on a non-empty login, so a logout
                        // leaves the last start time in place.
                        _EmployeeSessionTime[0] = LocalDateTimeHelper.CurrentTime;
                    }
                }
            }
        }

        public event Action<string> CurrentEmployeeLanguageChanged;
        /// <summary>
        /// Reapplies the UI culture before handlers run, so they see the new culture. Handlers
        /// receive the language string, which is empty on logout.
        /// </summary>
        private void OnCurrentEmployeeLanguageChanged(string newLanguage)
        {
            EnforceUICulture();
            if (CurrentEmployeeLanguageChanged != null)
            {
                CurrentEmployeeLanguageChanged(newLanguage);
            }
        }

        /// <summary>
        /// Returns the internal array itself, so a caller that writes an element changes the stored
        /// session time.
        /// </summary>
        public DateTime[] EmployeeSessionTime
        {
            get { return this._EmployeeSessionTime; }
            private set { }
        }
        /// <summary>
        /// Get the User or login that last authenticated at the terminal
        /// </summary>
        public string AuthenticatedEmployee
        {
            get { return this._authenticatedEmployee; }
            set
            {
                // Same rule as the CurrentEmployee setter: an empty value is always stored, and an
                // identical non-empty value is ignored. Only a non-empty value is logged.
                if (String.IsNullOrEmpty(value) || String.IsNullOrEmpty(_authenticatedEmployee) || !(String.Equals(_authenticatedEmployee, value)))
                {
                    _authenticatedEmployee = value;

                    if (!string.IsNullOrEmpty(value))
                    {
                        Logger.InfoFormat("Employee authentication attempt: {0}", value);
                    }
                }
            }
        }

        /// <summary>
        /// Get the User or login that last authenticated at the terminal
        /// </summary>
        public string AuthenticatedEmployeeLocalId
        {
            get { return this._authenticatedEmployeeLocalId; }
            set
            {
                // Same rule as AuthenticatedEmployee. The log line uses the same wording but
                // records the local id.
                if (String.IsNullOrEmpty(value) || String.IsNullOrEmpty(_authenticatedEmployeeLocalId) || !(String.Equals(_authenticatedEmployeeLocalId, value)))
                {
                    _authenticatedEmployeeLocalId = value;

                    if (!String.IsNullOrEmpty(value))
                    {
                        Logger.InfoFormat("Employee authentication attempt: {0}", value);
                    }
                }
            }
        }
        public string AuthenticatedUser1
        {
            get { return this._authenticatedUser1; }
            set { this._authenticatedUser1 = value; }
        }
        public string AuthenticatedUser2
        {
            get { return this._authenticatedUser2; }
            set { this._authenticatedUser2 = value; }
        }
        public string AuthenticatedUser3
        {
            get { return this._authenticatedUser3; }
            set { this._authenticatedUser3 = value; }
        }
        public string AuthenticatedUser4
        {
            get { return this._authenticatedUser4; }
            set { this._authenticatedUser4 = value; }
        }
        public string AuthenticatedUser5
        {
            get { return this._authenticatedUser5; }
            set { this._authenticatedUser5 = value; }
        }
        public string AuthenticatedUser6
        {
            get { return this._authenticatedUser6; }
            set { this._authenticatedUser6 = value; }
        }



        public static string DefaultEmployee
        {
            get { return Properties.Settings.Default.DefaultEmployee; }
        }

        /// <summary>
        /// Uses the default employee's User1 if it is set. Otherwise it uses the DefaultValue of
        /// user table 1 from Global.GetUserTableInfo, and it returns an empty string when there is
        /// no default employee record. Example: a default employee whose User1 is empty gives the
        /// table default, not an empty string. DefaultUser2 to DefaultUser6 follow the same steps
        /// with their own field and table index.
        /// </summary>
        public static string DefaultUser1
        {
            get
            {
                if (_defaultEmployee == null)
                {
                    RefreshDefaultEmployee();
                }

                if (_defaultEmployee != null)
                {
                    if (!string.IsNullOrEmpty(_defaultEmployee.User1))
                        return _defaultEmployee.User1;

                    return ATRLiteManager.Global.GetUserTableInfo(1).DefaultValue;
                }
                return String.Empty;
            }
        }
        public static string DefaultUser2
        {
            get
            {
                if (_defaultEmployee == null)
                {
                    RefreshDefaultEmployee();
                }

                if (_defaultEmployee != null)
                {
                    if (!string.IsNullOrEmpty(_defaultEmployee.User2))
                        return _defaultEmployee.User2;

                    return ATRLiteManager.Global.GetUserTableInfo(2).DefaultValue;
                }
                return String.Empty;
            }
        }
        public static string DefaultUser3
        {
            get
            {
                if (_defaultEmployee == null)
                {
                    RefreshDefaultEmployee();
                }

                if (_defaultEmployee != null)
                {
                    if (!string.IsNullOrEmpty(_defaultEmployee.User3))
                        return _defaultEmployee.User3;

                    return ATRLiteManager.Global.GetUserTableInfo(3).DefaultValue;
                }
                return String.Empty;
            }
        }
        public static string DefaultUser4
        {
            get
            {
                if (_defaultEmployee == null)
                {
                    RefreshDefaultEmployee();
                }

                if (_defaultEmployee != null)
                {
                    if (!string.IsNullOrEmpty(_defaultEmployee.User4))
                        return _defaultEmployee.User4;

                    return ATRLiteManager.Global.GetUserTableInfo(4).DefaultValue;
                }
                return String.Empty;
            }
        }
        public static string DefaultUser5
        {
            get
            {
                if (_defaultEmployee == null)
                {
                    RefreshDefaultEmployee();
                }

                if (_defaultEmployee != null)
                {
                    if (!string.IsNullOrEmpty(_defaultEmployee.User5))
                        return _defaultEmployee.User5;

                    return ATRLiteManager.Global.GetUserTableInfo(5).DefaultValue;
                }
                return String.Empty;
            }
        }
        public static string DefaultUser6
        {
            get
            {
                if (_defaultEmployee == null)
                {
                    RefreshDefaultEmployee();
                }

                if (_defaultEmployee != null)
                {
                    if (!string.IsNullOrEmpty(_defaultEmployee.User6))
                        return _defaultEmployee.User6;

                    return ATRLiteManager.Global.GetUserTableInfo(6).DefaultValue;
                }
                return String.Empty;
            }
        }
        /// <summary>
        /// Static field initializers run before the static constructor body, so this logger is
        /// obtained before XmlConfigurator.Configure is called.
        /// </summary>
        public static readonly ILog Logger = LogManager.GetLogger(typeof(ATRLiteManager));
        #endregion Properties

        /// <summary>
        /// Configures log4net from the application's configuration file, once, before the type is
        /// first used.
        /// </summary>
        static ATRLiteManager()
        {
            XmlConfigurator.Configure();
        }

        /// <summary>
        /// Replaces the cached default employee with a fresh lookup. If the lookup returns null the
        /// cache is cleared, and the next DefaultUser read retries.
        /// </summary>
        internal static void RefreshDefaultEmployee()
        {
            _defaultEmployee = Employee.Get(ATRLiteManager.DefaultEmployee);
        }

        public string TransReason { get { return this._TransReason; } set { this._TransReason = value; } }

        public string PreviousEmployee { get; private set; }
        public string PreviousUser1 { get; private set; }
        public string PreviousUser2 { get; private set; }
        public string PreviousUser3 { get; private set; }
        public string PreviousUser4 { get; private set; }
        public string PreviousUser5 { get; private set; }
        public string PreviousUser6 { get; private set; }
        public string EmployeeLanguage { get; private set; }

        /// <summary>
        /// The filter picks in-progress transactions whose EmployeeID is empty or differs from id
        /// under a case-insensitive current-culture compare. In effect every in-progress
        /// transaction ends up with id, and only the ones that already match are left alone. An
        /// empty id changes nothing.
        /// </summary>
        private void SetPendingTransesToEmployee(string id)
        {
            if (!String.IsNullOrEmpty(id))
            {
                lock (_pendingTransSyncer)
                {
                    foreach (AtrLiteTrans o in Global.GetPendingTransactionsInProgress().Where(o => (string.IsNullOrEmpty(o.EmployeeID) == true ? true : o.EmployeeID.Equals(id, StringComparison.CurrentCultureIgnoreCase) == false)))
                    {
                        o.EmployeeID = id;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike SetPendingTransesToEmployee, there is no guard on val. Every entry whose User1 is
        /// not already equal to val is overwritten, including with a null or empty val. Example:
        /// entries "A", "" and "b" with val "B" all end up "B", though only "A" and "" were
        /// changed. The User2 to User6 methods follow the same pattern.
        /// </summary>
        private void SetPendingTransesToUser1(string val)
        {
            lock (_pendingTransSyncer)
            {
                foreach (AtrLiteTrans o in Global.GetPendingTransactionsInProgress().Where(o => (string.IsNullOrEmpty(o.User1) == true ? true : o.User1.Equals(val, StringComparison.CurrentCultureIgnoreCase) == false)))
                {
                    o.User1 = val;
                }
            }
        }
        private void SetPendingTransesToUser2(string val)
        {
            lock (_pendingTransSyncer)
            {
                foreach (AtrLiteTrans o in Global.GetPendingTransactionsInProgress().Where(o => (string.IsNullOrEmpty(o.User2) == true ? true : o.User2.Equals(val, StringComparison.CurrentCultureIgnoreCase) == false)))
                {
                    o.User2 = val;
                }
            }
        }
        private void SetPendingTransesToUser3(string val)
        {
            lock (_pendingTransSyncer)
            {
                foreach (AtrLiteTrans o in Global.GetPendingTransactionsInProgress().Where(o => (string.IsNullOrEmpty(o.User3) == true ? true : o.User3.Equals(val, StringComparison.CurrentCultureIgnoreCase) == false)))
                {
                    o.User3 = val;
                }
            }
        }
        private void SetPendingTransesToUser4(string val)
        {
            lock (_pendingTransSyncer)
            {
                foreach (AtrLiteTrans o in Global.GetPendingTransactionsInProgress().Where(o => (string.IsNullOrEmpty(o.User4) == true ? true : o.User4.Equals(val, StringComparison.CurrentCultureIgnoreCase) == false)))
                {
                    o.User4 = val;
                }
            }
        }
        private void SetPendingTransesToUser5(string val)
        {
            lock (_pendingTransSyncer)
            {
                foreach (AtrLiteTrans o in Global.GetPendingTransactionsInProgress().Where(o => (string.IsNullOrEmpty(o.User5) == true ? true : o.User5.Equals(val, StringComparison.CurrentCultureIgnoreCase) == false)))
                {
                    o.User5 = val;
                }
            }
        }
        private void SetPendingTransesToUser6(string val)
        {
            lock (_pendingTransSyncer)
            {
                foreach (AtrLiteTrans o in Global.GetPendingTransactionsInProgress().Where(o => (string.IsNullOrEmpty(o.User6) == true ? true : o.User6.Equals(val, StringComparison.CurrentCultureIgnoreCase) == false)))
                {
                    o.User6 = val;
                }
            }
        }

        /// <summary>
        /// Returns the cached employee record. It reloads the record when the cache is empty or its
        /// Id differs from CurrentEmployee ignoring case, and it clears the cache when no employee
        /// is current. Each id change costs one lookup; repeated calls for the same id reuse the
        /// record.
        /// </summary>
        public Employee FetchCurrentEmployee()
        {
            if (string.IsNullOrEmpty(CurrentEmployee))
            {
                _currentEmp = null;
            }
            else if (_currentEmp == null)
            {
                _currentEmp = Employee.Get(CurrentEmployee);
            }
            else if (_currentEmp != null && (!_currentEmp.Id.Equals(CurrentEmployee, StringComparison.CurrentCultureIgnoreCase)))
            {
                _currentEmp = Employee.Get(CurrentEmployee);
            }
            else if (!_currentEmp.Id.Equals(CurrentEmployee, StringComparison.CurrentCultureIgnoreCase))
            {
                _currentEmp = Employee.Get(CurrentEmployee);
            }
            return _currentEmp;
        }

        /// <summary>
        /// Looks up the employee on every call without caching, and stores the result as the
        /// authenticated employee. The previous value is replaced even when the lookup returns
        /// null.
        /// </summary>
        public Employee FetchEmployee(string employeeId)
        {
            _authenticatedEmp = Employee.Get(employeeId);
            return _authenticatedEmp;
        }
        public event Action<string> CurrentEmployeeValueChanged;

        /// <summary>
        /// Raises CurrentEmployeeValueChanged with the login message built by the CurrentEmployee
        /// setter (or an empty string), not with the employee id.
        /// </summary>
        public void OnCurrentUserChanged(string newUser)
        {
            if (CurrentEmployeeValueChanged != null)
            {
                CurrentEmployeeValueChanged(newUser);
            }
        }

        public Func<string, string, KitInspection.InspectionType, KitInspection> KitVerification { get; set; }

        /// <summary>
        /// Mirrors a saved transaction into local records. Checkout handling runs only when
        /// AllowOfflineReturn is enabled, and only for items whose ItemType is null or non-zero, or
        /// whose FOD control is above 0. Example: ItemType 0 with FOD control 0 makes no checkout
        /// change. The serial status is updated whenever a SerialID is present, whatever the
        /// setting. Any exception is logged by message and swallowed, so callers never see a
        /// failure here.
        /// </summary>
        private void AddToCheckOut(AtrLiteTrans t)
        {
            try
            {
                int? numEnum;


                if (Properties.Settings.Default.AllowOfflineReturn)
                {

                    numEnum = (int?)t.ItemObject.ItemType;
                    if (!((numEnum.GetValueOrDefault() == 0) & numEnum.HasValue) ||
                         t.ItemObject.ItemFODControl.GetValueOrDefault() > 0)
                    {
                        // For the three FOD return modes, the matching local checkout is removed
                        // instead of a new one being added. The match is by SerialID when there is
                        // one, otherwise by crib bin. Only the first match is removed.
                        if (t.Mode.GetValueOrDefault() == (Byte)AtrOperationMode.ReturnFOD || t.Mode.GetValueOrDefault() == (Byte)AtrOperationMode.ReturnPortionFOD || t.Mode.GetValueOrDefault() == (Byte)AtrOperationMode.Return2ndPageFOD)
                        {
                            if (!String.IsNullOrEmpty(t.SerialID))
                            {
                                Data.CHECKOUT checkout = Data.CHECKOUT.GetFirst("SERIALID = {0}", string.Empty, t.SerialID);
                                if (checkout != null)
                                {
                                    checkout.Delete();
                                    checkout.Save();
                                    Logger.Info(string.Format("Removed local checkout #{0} for Serial ID '{1}'", checkout.CheckOutNo, checkout.SerialID));
                                }
                            }
                            else
                            {
                                Data.CHECKOUT checkout = Data.CHECKOUT.GetFirst("CRIBBIN = {0}", string.Empty, t.CribBin);
                                if (checkout != null)
                                {
                                    checkout.Delete();
                                    checkout.Save();
                                    Logger.Info(string.Format("Removed local checkout #{0} for Cribbin '{1}'", checkout.CheckOutNo, checkout.CribBin));
                                }
                            }
                        }
                        else
                        {
                            ValviVik.ATR.Data.CHECKOUT checkoutRecord = Data.CHECKOUT.Create();
                            checkoutRecord.Employee = t.EmployeeID;
                            checkoutRecord.Item = t.Item;
                            numEnum = (int?)t.Quantity;
                            // If Quantity is null, Value throws and the outer catch logs it, so no
                            // checkout record is saved for that transaction.
                            checkoutRecord.Quantity = (short)numEnum.Value;
                            checkoutRecord.DateIssued = t.TransTime;
                            checkoutRecord.CribBin = t.CribBin;
                            checkoutRecord.User1 = t.User1;
                            checkoutRecord.User2 = t.User2;
                            checkoutRecord.User3 = t.User3;
                            checkoutRecord.User4 = t.User4;
                            checkoutRecord.User5 = t.User5;
                            checkoutRecord.User6 = t.User6;
                            checkoutRecord.SerialID = t.SerialID;
                            // t is the object returned by Save in the callers, so this links the
                            // checkout to the stored transaction's Id.
                            checkoutRecord.ATRLiteTransId = (int?)t.Id;
                            checkoutRecord.Save();
                            Logger.InfoFormat("Saved transaction {0} to local check out", t);
                        }
                    }
                }

                if (!String.IsNullOrEmpty(t.SerialID))
                {
                    LocalSerial localSerial = LocalSerial.Get(t.SerialID);
                    numEnum = (int?)t.Mode;
                    // A Mode of exactly 0 sets status 2. Any other Mode, including null, sets
                    // status 1.
                    localSerial.Status = ((numEnum.GetValueOrDefault() == 0) & numEnum.HasValue) ? 2 : 1;
                    localSerial.StatusDate = t.TransTime;
                    localSerial.DateLastIssue = t.TransTime;
                    localSerial.SerialIDEmployee = t.EmployeeID;
                    localSerial.Save();
                    Logger.InfoFormat("Updated Local Serial ID {0}", t.SerialID);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Checkout {0}", ex.Message);
            }
        }

        /// <summary>
        /// Transactions that have been built but not yet stored. Always accessed under
        /// _pendingTransSyncer in the save methods.
        /// </summary>
        private List<AtrLiteTrans> _pendingTrans = new List<AtrLiteTrans>();
        /// <summary>
        /// Saves every pending transaction. The stack trace is logged at debug level to record
        /// which caller triggered the save. A non-empty employeeId overrides each entry's
        /// EmployeeID when the two differ ignoring case. The idle time is reset after the lock is
        /// released.
        /// </summary>
        public void SavePendingTranses(string employeeId)
        {
            Logger.Info("About to save pending transes");
            StackTrace stackTrace = new StackTrace();
            Logger.DebugFormat("Stacktrace for saving pending transes:\r\n{0}", stackTrace.ToString());

           
            
            lock (_pendingTransSyncer)
            {
                List<AtrLiteTrans> failed = new List<AtrLiteTrans>();
                if (_pendingTrans != null && _pendingTrans.Count > 0)
                {
                    for (int i = 0; i < _pendingTrans.Count; i++)
                    {
                        // Entries with no RFIDNo, no OtherRfidNo and a quantity of 0 or less (null
                        // counts as 0) are skipped. They are not added to failed, so the Clear
                        // below drops them. The crib overload instead leaves such entries pending.
                        if (_pendingTrans[i].RFIDNo == null && _pendingTrans[i].OtherRfidNo == null && _pendingTrans[i].Quantity.GetValueOrDefault() <= 0)
                        {
                            continue;
                        }
                        AtrLiteTrans t = null;
                        try
                        {
                            t = _pendingTrans[i];

                            
                            if (!String.IsNullOrEmpty(employeeId) && !String.Equals(t.EmployeeID, employeeId, StringComparison.InvariantCultureIgnoreCase))
                            {
                                t.EmployeeID = employeeId;
                            }
                            // Save returns the stored object, so the assignment makes
                            // AddToCheckOut and the log use the saved version with its Id.
                            // AddToCheckOut catches its own errors, so an entry reaches the catch
                            // block only when the steps before it throw.
                            t = t.Save();                                                        
                            AddToCheckOut(t);

                            Logger.InfoFormat("Saved transaction {0} locally", t);
                        }
                        catch (Exception ex)
                        {
                            if (t == null && _pendingTrans.Count >= i)
                            {
                                t = _pendingTrans[i];
                            }
                            // Failed entries keep any EmployeeID override already applied to them
                            // when they are retried.
                            failed.Add(_pendingTrans[i]);
                            Logger.Error(string.Format("Unable to save transaction {0} locally", t), ex);
                        }
                    }
                }
                else
                {
                    Logger.Info("Null or empty pending transaction list...nothing saved");
                }

                // The list is emptied, then entries that failed to save are put back so they are
                // retried on the next save.
                _pendingTrans.Clear();
                _pendingTrans.AddRange(failed);
                
            }
            
            ResetIdleTime();
        }

        /// <summary>
        /// Saves only the pending transactions for one crib that carry an RFID number or a positive
        /// quantity. The else branch runs only when the list is null; an empty list logs nothing.
        /// The idle time is reset after the lock is released, as in the other overload.
        /// </summary>
        public void SavePendingTranses(int crib, string employeeId)
        {
            Logger.InfoFormat("About to save pending transes for crib {0}", crib);
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
            Logger.DebugFormat("Stacktrace for saving pending transes for crib {1}:\r\n{0}", stackTrace.ToString(), crib);

            lock (_pendingTransSyncer)
            {
                if (_pendingTrans != null)
                {
                    // The matches are copied into a new list first, because entries are removed
                    // from _pendingTrans inside the loop and that would break an enumerator over
                    // the live list. Example: with entries for cribs 3 and 5, calling with crib 3
                    // saves and removes only the crib 3 entries.
                    foreach (AtrLiteTrans t in new List<AtrLiteTrans>(_pendingTrans.Where(o => { if (o.CribId == crib && (o.RFIDNo != null || o.OtherRfidNo != null || o.Quantity.GetValueOrDefault() > 0)) return true; else return false; })))
                    {
                        try
                        {
                            // The entry is removed after Save, so a transaction that fails to
                            // save stays in the pending list. Entries for other cribs,
                            // and empty entries for this crib, stay pending.
                            var res = t.Save();                                                        
                            _pendingTrans.Remove(t);
                            AddToCheckOut(res);

                            Logger.InfoFormat("Saved transaction {0} locally", res);
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(string.Format("Unable to save transaction {0} locally", t), ex);
                        }
                    }
                }
                else
                {
                    Logger.Info("Null or empty pending transaction list...nothing saved");
                }
            }
            ResetIdleTime();

        }

        /// <summary>
        /// The host replaces these hooks. Until then the constructor's defaults apply: no
        /// authorization result, void and progress calls that do nothing, capture reported as
        /// successful, and checklist verification returning false.
        /// </summary>
        public Func<List<AtrLiteTrans>, CCAuthArgs> AuthorizePayment { get; set; }

        public Action<CCAuthArgs> VoidPayment { get; set; }

        public Func<CCAuthArgs, bool> CapturePayment { get; set; }

        public Action<string> StartIndefiniteProgressBar { get; set; }

        public Action StopeIndefiniteProgressBar { get; set; }

        public Func<INVENTRY, int, bool?> VerifyChecklist { get; set; }

        /// <summary>
        /// Private, so the only instance is the one reached through Global. It creates the DataSync
        /// agent and registers type equivalences before anything else runs. It then sends the data
        /// layer's log events to log4net and copies the Skip option and the reason-code rule into
        /// the data layer. It installs the default delegates so that callers can invoke them
        /// without null checks.
        /// </summary>
        private ATRLiteManager()
        {
            SyncAgent = new DataSync();
            RegisterTypeEquivalence();
            this.CurrentUserTableContext = ValviVik.CribMaster.Data.Util.UserTableInfo.context.User;

            // After this, data-layer code that asks for the current user id reads this manager's
            // CurrentEmployee.
            EMPLOYEE.CurrentUserIDProvider = idProvider;
            // Serial IDs are read and their status set (with its history) as in the suite's client.
            CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            ValviVik.ATR.Data.Logger.LogMessage += new EventHandler<ValviVik.ATR.Data.Logger.LogEvent>(Logger_LogMessage);
            MachineManagement.Utilities.Skip = ATRLiteOptions.Skip;
            AtrLiteTrans.ReasonCodeRequired = ReasonCodeRequired;
            AuthorizePayment = x => { return null; };
            VoidPayment = x => { return; };
            CapturePayment = x => { return true; };
            StartIndefiniteProgressBar = msg => { return; };
            StopeIndefiniteProgressBar = () => { return; };
            VerifyChecklist = (i, x) => { return false; };
            ChosenUnusables = new List<string>();
        }

        private string idProvider()
        {
            return CurrentEmployee;
        }

        /// <summary>
        /// Returns true only for a Return when ReturnReasonCodeRequired is set, or for a
        /// ReturnUnusable when RetUnusableReasonRequired is set. Every other transaction type
        /// returns false. The settings are read on each call.
        /// </summary>
        private bool ReasonCodeRequired(RFIDTransType transType)
        {
            return (transType == RFIDTransType.Return && Properties.Settings.Default.ReturnReasonCodeRequired)
                || (transType == RFIDTransType.ReturnUnusable && Properties.Settings.Default.RetUnusableReasonRequired);
        }

        /// <summary>
        /// Only the message text is forwarded, and always at Info level.
        /// </summary>
        private void Logger_LogMessage(object sender, ValviVik.ATR.Data.Logger.LogEvent e)
        {
            Logger.Info(e.Message);
        }

        #region Singleton
        /// <summary>
        /// Returns the instance held in Creator._instance; the private constructor prevents any
        /// other instance from being made.
        /// </summary>
        public static ATRLiteManager Global
        {
            get
            {
                return Creator._instance;
            }
        }

        #endregion

    }
}
