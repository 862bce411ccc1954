/*
 * Holds the agent's shared static state and its lazily loaded settings: queue counters, next-check
 * times, daily-processing progress markers, folder paths, database type and license state. Most
 * values are read on first access from GlobalSettingsCache, app settings or the connection
 * descriptor and then cached, with -1, 0, null or an empty string marking "not loaded yet". The
 * progress markers live under SettingsSection, so a license controller and other agents keep
 * separate daily progress.
 */
using System;
using System.IO;
using Csla;
using Csla.WORMapper;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.BOL.Ranger;
using System.Diagnostics.CodeAnalysis;

namespace ValviVik.CmAgentImpl
{
	public partial class Agent
	{
		/// <summary>ReportSchedule.ExecuteInterval values (see ReportSchedule.GetNextScheduledReportDate).</summary>
		public enum ExecuteIntervals : byte
		{
			Daily = 3,
		}

		/// <summary>
		/// These counters are reset and recounted on every ReleaseAgentItems pass and feed its
		/// status line.
		/// </summary>
		private static int itemsPendingAssignment = 0;

		public static int itemsRunning = 0;

		public static int reportsRunning = 0;

		public static string reportsRunningList = string.Empty;

		/// <summary>
		/// The daily-processing item found pending in the current ReleaseAgentItems pass, or null.
		/// </summary>
		private static AgentItem dailyItemPending = null;

		/// <summary>
		/// Null means no retry is scheduled. A failed daily task sets it a minute ahead, and
		/// RemoveFinishedItems requeues the failed daily item once it passes.
		/// </summary>
		private static DateTime? timeToRetryDailyProcessing = null;

		/// <summary>
		/// This and the next-check times below start at a fixed past date, so the first fill pass
		/// runs every check at once.
		/// </summary>
		private static DateTime timeToReportDailyProcessingFailure = new DateTime(2000, 1, 1);

		private static DateTime timeToCheckReportsAgain = new DateTime(2000, 1, 1);

		private static DateTime timeToCheckDownMachinesAgain = new DateTime(2000, 1, 1);

		private static DateTime timeToCheckLPRsAgain = new DateTime(2000, 1, 1);

		private static DateTime timeToCheckCMLocksAgain = new DateTime(2000, 1, 1);

		private static DateTime timeToCheckBinsToCalcAgain = new DateTime(2000, 1, 1);

		private static DateTime timeForMoreDiags = new DateTime(2000, 1, 1);

		private static bool? _singleThreaded = null;

		private static bool _keepWorking = true;

		/// <summary>
		/// The shared job queue used by both timers and by the job-decoding code;
		/// ProtectItemsPending guards changes to its pending items.
		/// </summary>
		private static AgentItems _myAgentItems = new AgentItems();
		/// <summary>
		/// Daily tasks may fill this with print requests; PerformDailyCheck clears it before each
		/// task and turns PO requests into EDI export jobs afterwards.
		/// </summary>
		private static CmCrystalList _printList = null;
		private static bool? _licenseController = null;
		/// <summary>
		/// -1 in the day and section fields means "load from settings on next read"; the week,
		/// month and year fields use 0 for the same purpose.
		/// </summary>
		private static int _dayStarted = -1;
		private static int _dayFinished = -1;
		private static ulong _thisWeek = 0;
		private static ulong _weekFinished = 0;
		private static int _monthFinished = 0;
		private static int _yearFinished = 0;
		private static bool _doingDay = false;
		private static bool _doingWeek = false;
		private static bool _doingMonth = false;
		private static bool _doingYear = false;
		private static int _section = -1;

		private static object _protectItemsPending = new object();

		private static object _protectStringParamsCollection = new object();

		private static bool _isWindows = false;

		private static string _updateDir = string.Empty;
		private static string _errorDir = string.Empty;
		private static string _tempDir = string.Empty;
		private static string _successDir = string.Empty;
		private static string _dataDir = string.Empty;
		private static bool? _isAccess = null;
		private static bool? _isSQL = null;
		private static bool? _isOracle = null;
		private static int _monthsToRetainWOs = 0;

		/// <summary>
		/// Read once from the CMServerEmployee setting; an empty value is cached too, so it is not
		/// re-read.
		/// </summary>
		private string AgentEmployee
		{
			get
			{
				if (_agentEmployee == null)
				{
					_agentEmployee = GlobalSettingsCache.Get("Advanced", "CMServerEmployee", string.Empty);
				}
				return _agentEmployee;
			}
		}

		private static bool DatabaseIsGoodToGo
		{
			get { return _databaseIsGoodToGo; }
			set { _databaseIsGoodToGo = value; }
		}

		/// <summary>
		/// Creates and initializes the license manager on first access, and again after the
		/// failover check sets the field to null.
		/// </summary>
		public static ValviVik.CribMaster.BOL.Managers.CMServerLicenseManager LicenseManager
		{
			get
			{
				if (_licensemanager == null)
				{
					_licensemanager = new ValviVik.CribMaster.BOL.Managers.CMServerLicenseManager();
					((LicenseManagerBase)_licensemanager).Initialize();
				}
				return _licensemanager;
			}
		}

		private static bool LicenseCodeIsGood
		{
			get { return _licenseCodeIsGood; }
			set { _licenseCodeIsGood = value; }
		}

		private static DateTime NextLicenseCheck
		{
			get { return _nextLicenseCheck; }
			set { _nextLicenseCheck = value; }
		}

		private static DateTime NextLicenseEMail
		{
			get { return _nextLicenseEMail; }
			set { _nextLicenseEMail = value; }
		}

		private static DateTime NextFailoverCheck
		{
			get { return _nextFailoverCheck; }
			set { _nextFailoverCheck = value; }
		}

		/// <summary>
		/// True when at most one job may run at a time, derived once from the concurrency setting.
		/// </summary>
		public static bool SingleThreaded
		{
			get
			{
				if (!_singleThreaded.HasValue)
				{
					if (AgentConcurrentJobsRunning < 2)
					{
						_singleThreaded = true;
					}
					else
					{
						_singleThreaded = false;
					}
				}
				return _singleThreaded.Value;
			}
			protected set
			{
				_singleThreaded = value;
			}
		}

		public static bool KeepWorking
		{
			get { return _keepWorking; }
			protected set { _keepWorking = value; }
		}

		public static AgentItems MyAgentItems
		{
			get { return _myAgentItems; }
		}

		public static CmCrystalList PrintList
		{
			get { return _printList; }
			set { _printList = value; }
		}

		/// <summary>
		/// Asked once whether this machine is the license controller and cached for the process
		/// life; it decides SettingsSection.
		/// </summary>
		public static bool LicenseController
		{
			get
			{
				if (!_licenseController.HasValue)
				{
					_licenseController = ((ValviVik.CribMaster.BOL.Managers.CMLicenseManager)LicenseManager).IsLicenseController(true);
				}
				return _licenseController.Value;
			}
		}

		/// <summary>
		/// The controller keeps its progress markers under "Settings" and any other agent under
		/// "Setting2", so their daily passes are tracked separately.
		/// </summary>
		public static string SettingsSection
		{
			get
			{
				if (LicenseController)
				{
					return "Settings";
				}
				return "Setting2";
			}
		}

		public static int DayStarted
		{
			get { return _dayStarted; }
			set { _dayStarted = value; }
		}

		/// <summary>
		/// -1 triggers a reload of the saved day; StartTime sets -1 so a restart re-reads it.
		/// </summary>
		public static int DayFinished
		{
			get
			{
				if (_dayFinished == -1)
				{
					_dayFinished = GlobalSettingsCache.Get(SettingsSection, "Day", 0);
				}
				return _dayFinished;
			}
			set
			{
				_dayFinished = value;
			}
		}

		public static ulong ThisWeek
		{
			get { return _thisWeek; }
			protected set { _thisWeek = value; }
		}

		/// <summary>
		/// 0 means "reload", so a saved week of 0 is read again on every access until a real week
		/// is written.
		/// </summary>
		public static ulong WeekFinished
		{
			get
			{
				if (_weekFinished == 0)
				{
					_weekFinished = (ulong)GlobalSettingsCache.Get(SettingsSection, "Week", 0);
				}
				return _weekFinished;
			}
			set
			{
				_weekFinished = value;
			}
		}

		public static int MonthFinished
		{
			get
			{
				if (_monthFinished == 0)
				{
					_monthFinished = GlobalSettingsCache.Get(SettingsSection, "Month", 0);
				}
				return _monthFinished;
			}
			set
			{
				_monthFinished = value;
			}
		}

		public static int YearFinished
		{
			get
			{
				if (_yearFinished == 0)
				{
					_yearFinished = GlobalSettingsCache.Get(SettingsSection, "Year", 0);
				}
				return _yearFinished;
			}
			set
			{
				_yearFinished = value;
			}
		}

		/// <summary>
		/// The hour of the day at which daily processing may begin, taken from the auto-purchase
		/// start hour for this machine's license role.
		/// </summary>
		private int hourToBegin
		{
			get
			{
				return ContextHelper.GetAutoPurchaseStartHour(LicenseController);
			}
		}

		public static bool DoingDay
		{
			get { return _doingDay; }
			protected set { _doingDay = value; }
		}

		public static bool DoingWeek
		{
			get { return _doingWeek; }
			protected set { _doingWeek = value; }
		}

		public static bool DoingMonth
		{
			get { return _doingMonth; }
			protected set { _doingMonth = value; }
		}

		public static bool DoingYear
		{
			get { return _doingYear; }
			protected set { _doingYear = value; }
		}

		/// <summary>
		/// The last daily task started, or completed when read from settings; 0 means no pass is in
		/// progress. The saved value is loaded on first read.
		/// </summary>
		public static int Section
		{
			get
			{
				if (_section == -1)
				{
					_section = GlobalSettingsCache.Get(SettingsSection, "CmServerSection", 0);
				}
				return _section;
			}
			set
			{
				_section = value;
			}
		}

		/// <summary>
		/// Determined once from the configured data provider; it limits job concurrency to 3 when
		/// the concurrency setting is present.
		/// </summary>
		public static bool IsAccess
		{
			get
			{
				if (!_isAccess.HasValue)
				{
					_isAccess = DatabaseHelper.GetProvider().Provider == Wilson.ORMapper.Provider.Access;
				}
				return _isAccess.Value;
			}
			protected set
			{
				_isAccess = value;
			}
		}

		public static bool IsSQL
		{
			get
			{
				if (!_isSQL.HasValue)
				{
					_isSQL = DatabaseHelper.GetProvider().Provider == Wilson.ORMapper.Provider.MsSql
						|| DatabaseHelper.GetProvider().Provider == (Wilson.ORMapper.Provider)5;
				}
				return _isSQL.Value;
			}
			protected set
			{
				_isSQL = value;
			}
		}

		public static bool IsOracle
		{
			get
			{
				if (!_isOracle.HasValue)
				{
					_isOracle = DatabaseHelper.GetProvider().Provider == Wilson.ORMapper.Provider.Oracle
						|| DatabaseHelper.GetProvider().Provider == (Wilson.ORMapper.Provider)6;
				}
				return _isOracle.Value;
			}
			protected set
			{
				_isOracle = value;
			}
		}

		public static int MonthsToRetainWOs
		{
			get { return _monthsToRetainWOs; }
			set { _monthsToRetainWOs = value; }
		}

		public static object ProtectItemsPending
		{
			get { return _protectItemsPending; }
		}

		public static object ProtectStringParamsCollection
		{
			get { return _protectStringParamsCollection; }
		}

		public static bool IsWindows
		{
			get { return _isWindows; }
			private set { _isWindows = value; }
		}

		/// <summary>
		/// On first access the update folder is taken from the global setting, falling back to
		/// DataDir\Update, and it and its Error, Temp, Success and AutoSend subfolders are created
		/// if missing.
		/// </summary>
		public static string UpdateDir
		{
			get
			{
				if (_updateDir == string.Empty)
				{
					_updateDir = GlobalSettingsCache.UpdatePath;
					if (string.IsNullOrEmpty(_updateDir))
					{
						_updateDir = Path.Combine(DataDir, "Update");
					}
					if (!Directory.Exists(_updateDir))
					{
						Directory.CreateDirectory(_updateDir);
					}
					string errorDir = Path.Combine(_updateDir, "Error");
					if (!Directory.Exists(errorDir))
					{
						Directory.CreateDirectory(errorDir);
					}
					string tempDir = Path.Combine(_updateDir, "Temp");
					if (!Directory.Exists(tempDir))
					{
						Directory.CreateDirectory(tempDir);
					}
					string successDir = Path.Combine(_updateDir, "Success");
					if (!Directory.Exists(successDir))
					{
						Directory.CreateDirectory(successDir);
					}
					string autoSendDir = Path.Combine(_updateDir, "AutoSend");
					if (!Directory.Exists(autoSendDir))
					{
						Directory.CreateDirectory(autoSendDir);
					}
				}
				return _updateDir;
			}
		}

		/// <summary>
		/// Like TempDir and SuccessDir, derived from UpdateDir, so reading it also makes sure the
		/// folder tree exists.
		/// </summary>
		public static string ErrorDir
		{
			get
			{
				if (_errorDir == string.Empty)
				{
					_errorDir = Path.Combine(UpdateDir, "Error");
				}
				return _errorDir;
			}
		}

		public static string TempDir
		{
			get
			{
				if (_tempDir == string.Empty)
				{
					_tempDir = Path.Combine(UpdateDir, "Temp");
				}
				return _tempDir;
			}
		}

		public static string SuccessDir
		{
			get
			{
				if (_successDir == string.Empty)
				{
					_successDir = Path.Combine(UpdateDir, "Success");
				}
				return _successDir;
			}
		}

		public static string DataDir
		{
			get
			{
				if (_dataDir == string.Empty)
				{
					_dataDir = GlobalSettingsCache.DataPath;
				}
				return _dataDir;
			}
		}

		static private bool? _useCmAgentPrint = null;
		/// <summary>
		/// Always false when IsWindows is set, without caching; otherwise true unless the
		/// UseCmAgentPrint setting is "false", and cached until StopTime clears it.
		/// </summary>
		static public bool UseCmAgentPrint
		{
			get
			{

				if (!_useCmAgentPrint.HasValue)
				{
					if (IsWindows == true)
					{
						//disabled if CmAgentTest is running
						return false;
					}
					string strVal = System.Configuration.ConfigurationManager.AppSettings["UseCmAgentPrint"];
					if ("false".Equals(strVal, StringComparison.OrdinalIgnoreCase))
					{
						_useCmAgentPrint = false;
					}
					else
					{
						_useCmAgentPrint = true;
					}
				}
				return _useCmAgentPrint.Value;
			}
			set
			{
				_useCmAgentPrint = value;
			}
		}

		static private bool? _LogImportWarnings = null;
		/// <summary>
		/// True unless the LogImportWarnings setting is "false"; cached after the first read.
		/// </summary>
		static public bool LogImportWarnings
		{
			get
			{
				if (!_LogImportWarnings.HasValue)
				{
					string strVal = System.Configuration.ConfigurationManager.AppSettings["LogImportWarnings"];
					if ("false".Equals(strVal, StringComparison.OrdinalIgnoreCase))
					{
						_LogImportWarnings = false;
					}
					else
					{
						_LogImportWarnings = true;
					}
				}
				return _LogImportWarnings.Value;
			}
			set
			{
				_LogImportWarnings = value;
			}
		}

		// Very simple Threader for STA operation
		public StaThreader MyStaThreader
		{
			get
			{
				// Builds the helper on first access with its thread set to the single-threaded
				// apartment; the thread is created here but not started.
				if (_myStaThreader == null)
				{
					_myStaThreader = new StaThreader();
					_myStaThreader.IsBusy = false;
					_myStaThreader.theFuncDelegate = new System.Threading.ParameterizedThreadStart(_myStaThreader.TheFunction);
					_myStaThreader.thread = new System.Threading.Thread(_myStaThreader.theFuncDelegate);
					_myStaThreader.thread.SetApartmentState(System.Threading.ApartmentState.STA);
				}
				return _myStaThreader;
			}
		}
		private StaThreader _myStaThreader = null;

		static public String DatabaseName
		{
			get
			{
				// An empty result is not cached, so a missing connection descriptor is looked up
				// again on the next read.
				if (string.IsNullOrEmpty(_databaseName))
				{
					ConnectionDescriptor connDesc = Cfg.GetConnectionDescriptor("Base");
					if (connDesc != null)
					{
						_databaseName = connDesc.DatabaseName;
					}
				}
				return _databaseName;
			}
		}

		static private string _databaseName = string.Empty;

		static public String ServerAndUserName

		{
			get
			{
				if (string.IsNullOrEmpty(_serverAndUserName))
				{
					ConnectionDescriptor connDesc = Cfg.GetConnectionDescriptor("Base");
					if (connDesc != null)
					{
						_serverAndUserName = connDesc.ServerName + "/" + connDesc.UserName;
					}
				}
				return _serverAndUserName;
			}
		}

		static private string _serverAndUserName = string.Empty;

		/// <summary>
		/// The ID used in notification subjects is the DatabaseNotificationID setting, else the
		/// database name, else "server/user" from the Base connection.
		/// </summary>
		static public String DatabaseNotificationID
		{
			get
			{
				if (string.IsNullOrEmpty(_databaseNotificationId))
				{
					string strVal = System.Configuration.ConfigurationManager.AppSettings["DatabaseNotificationID"];
					if (!string.IsNullOrEmpty(strVal))
					{
						_databaseNotificationId = strVal;
					}
					else
					{
						_databaseNotificationId = DatabaseName;
					}
					if (string.IsNullOrEmpty(_databaseNotificationId))
					{
						_databaseNotificationId = ServerAndUserName;
					}
				}
				return _databaseNotificationId;
			}
		}

		static private string _databaseNotificationId = string.Empty;

		/// <summary>
		/// When no global parser exists a BarCodeParsingManager is constructed but not kept here;
		/// the property returns whatever GlobalParser holds afterwards.
		/// </summary>
		private BarCodeParsingManager AgentBarCodeMapper
		{
			get
			{
				if (BarCodeParsingManager.GlobalParser == null)
				{
					BarCodeParsingManager parserCheck = new BarCodeParsingManager();
				}
				return BarCodeParsingManager.GlobalParser;
			}
		}
	}
}
