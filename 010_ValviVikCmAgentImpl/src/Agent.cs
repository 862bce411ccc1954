/*
 * Drives the agent's work loop on two timers. FillJobQueue collects work into AgentItems: daily
 * processing, queued BinaryImage jobs, files dropped into UpdateDir, due scheduled reports,
 * periodic alert checks and bin recalculations. AssignWork first confirms the database and license
 * through CheckDatabaseAndLicensing, then ReleaseAgentItems starts pending items within the
 * configured concurrency limits. The Interlocked flags imWorking, imAssigning and
 * imCheckingDatabase each keep one of those steps to a single thread, and ProtectItemsPending
 * guards assignment and removal on the shared item table. Daily processing runs the _dailyTasks
 * table in order through PerformDailyCheck and keeps its position in Section so an interrupted run
 * resumes; while a daily item is in the queue, no other item is started.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using ValviVik.Crystal.Interface;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data;
using static ValviVik.CribMaster.Data.PO;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla;
using Csla.Data;

namespace ValviVik.CmAgentImpl
{
	public partial class Agent
	{
		#region Timer Actions.

		/// <summary>
		/// Records whether the queue was empty on the previous AssignWork pass, so the busy-to-idle
		/// change can be detected and an immediate refill triggered.
		/// </summary>
		private bool _bIdle = true;
		/// <summary>
		/// Gate for database initialisation retries; after a failed connection or any exception in
		/// the check, the next attempt waits one minute.
		/// </summary>
		private DateTime timeToTryDatabaseAgain = DateTime.MinValue;
		/// <summary>
		/// These three are 0/1 flags taken with Interlocked.CompareExchange, so a timer callback
		/// that finds its flag already at 1 returns instead of running alongside the one in
		/// progress.
		/// </summary>
		private static int imWorking = 0;
		private static int imAssigning = 0;
		private static int imCheckingDatabase = 0;
		private string _agentEmployee;
		/// <summary>
		/// Both timers are created together in StartTime and disposed in StopTime; a null mainTimer
		/// is what lets StartTime create them again.
		/// </summary>
		private System.Threading.Timer mainTimer = null;
		private System.Threading.Timer assigningTimer = null;
		/// <summary>
		/// Set by StartTime so that the first FillJobQueue pass copies the print config, loads user
		/// table info and forces a license flush.
		/// </summary>
		private static bool startUp = false;
		private LogPipeServer pipeServer = null;

		/// <summary>
		/// Initial delay in milliseconds before the first fill tick; the assigning timer is offset
		/// from the same value.
		/// </summary>
		private int _startDelay = 0;

		public DateTime now;


		/// <summary>
		/// Fill-timer period, read once from appSettings and cached. Missing setting gives 30000; a
		/// configured value is clamped to 1000..300000, so "500" becomes 1000.
		/// </summary>
		static private int AgentFillJobQueueTimerMilliseconds
		{
			get
			{
				if (!_agentFillJobQueueTimerMilliseconds.HasValue)
				{
					int nDefault = 30000;
					string strVal = System.Configuration.ConfigurationManager.AppSettings["FillJobQueueTimerMilliseconds"];
					if (!string.IsNullOrEmpty(strVal))
					{
						// int.Parse throws on a non-numeric setting; this and the other numeric
						// settings below share that behaviour.
						nDefault = int.Parse(strVal);
						if (nDefault < 1000) { nDefault = 1000; }
						if (nDefault > 300000) { nDefault = 300000; }
					}
					_agentFillJobQueueTimerMilliseconds = nDefault;
				}
				return _agentFillJobQueueTimerMilliseconds.Value;
			}
		}
		static private int? _agentFillJobQueueTimerMilliseconds = null;

		/// <summary>
		/// Assign-timer period; default 500 ms, configured values clamped to 50..300000.
		/// </summary>
		static private int AgentAssignJobsTimerMilliseconds
		{
			get
			{
				if (!_agentAssignJobsTimerMilliseconds.HasValue)
				{
					int nDefault = 500;
					string strVal = System.Configuration.ConfigurationManager.AppSettings["AssignJobsTimerMilliseconds"];
					if (!string.IsNullOrEmpty(strVal))
					{
						nDefault = int.Parse(strVal);
						if (nDefault < 50) { nDefault = 50; }
						if (nDefault > 300000) { nDefault = 300000; }
					}
					_agentAssignJobsTimerMilliseconds = nDefault;
				}
				return _agentAssignJobsTimerMilliseconds.Value;
			}
		}
		static private int? _agentAssignJobsTimerMilliseconds = null;

		/// <summary>
		/// Low-water mark for the queue: GetMoreAgentItems only looks for new work while fewer than
		/// this many items are pending. Default 60, clamped to 10..2000.
		/// </summary>
		static private int AgentJobQueueMin
		{
			get
			{
				if (!_agentJobQueueMin.HasValue)
				{
					int nDefault = 60;
					string strVal = System.Configuration.ConfigurationManager.AppSettings["JobQueueMin"];
					if (!string.IsNullOrEmpty(strVal))
					{
						nDefault = int.Parse(strVal);
						if (nDefault < 10) { nDefault = 10; }
						if (nDefault > 2000) { nDefault = 2000; }
					}
					_agentJobQueueMin = nDefault;
				}
				return _agentJobQueueMin.Value;
			}
		}
		static private int? _agentJobQueueMin = null;

		/// <summary>
		/// Upper bound on queued items, default 500, clamped to 100..10000; it also seeds the
		/// defaults of the two report-queue limits below.
		/// </summary>
		static private int AgentJobQueueMax
		{
			get
			{
				if (!_agentJobQueueMax.HasValue)
				{
					int nDefault = 500;
					string strVal = System.Configuration.ConfigurationManager.AppSettings["JobQueueMax"];
					if (!string.IsNullOrEmpty(strVal))
					{
						nDefault = int.Parse(strVal);
						if (nDefault < 100) { nDefault = 100; }
						if (nDefault > 10000) { nDefault = 10000; }
					}
					_agentJobQueueMax = nDefault;
				}
				return _agentJobQueueMax.Value;
			}
		}
		static private int? _agentJobQueueMax = null;

		/// <summary>
		/// Maximum number of items ReleaseAgentItems lets run at once; default 20, clamped to
		/// 1..500.
		/// </summary>
		static private int AgentConcurrentJobsRunning
		{
			get
			{
				if (!_agentConcurrentJobsRunning.HasValue)
				{
					int nDefault = 20;
					string strVal = System.Configuration.ConfigurationManager.AppSettings["ConcurrentJobsRunning"];
					if (!string.IsNullOrEmpty(strVal))
					{
						nDefault = int.Parse(strVal);
						if (nDefault < 1) { nDefault = 1; }
						if (nDefault > 500) { nDefault = 500; }
						// The cap of 3 for an Access database is applied only on this branch, that
						// is, when the setting is present.
						if (IsAccess && nDefault > 3) { nDefault = 3; }
					}
					_agentConcurrentJobsRunning = nDefault;
				}
				return _agentConcurrentJobsRunning.Value;
			}
		}
		static private int? _agentConcurrentJobsRunning = null;

		/// <summary>
		/// Maximum number of report-type jobs running at once; default 1, clamped to 1..500. The
		/// setter overwrites the cached value directly.
		/// </summary>
		static private int AgentConcurrentReportJobsRunning
		{
			get
			{
				if (!_agentConcurrentReportJobsRunning.HasValue)
				{
					int nDefault = 1;
					string strVal = System.Configuration.ConfigurationManager.AppSettings["ConcurrentReportJobsRunning"];
					if (!string.IsNullOrEmpty(strVal))
					{
						nDefault = int.Parse(strVal);
						if (nDefault < 1) { nDefault = 1; }
						if (nDefault > 500) { nDefault = 500; }
					}
					_agentConcurrentReportJobsRunning = nDefault;
				}
				return _agentConcurrentReportJobsRunning.Value;
			}
			set
			{
				_agentConcurrentReportJobsRunning = value;
			}
		}
		static private int? _agentConcurrentReportJobsRunning = null;

		/// <summary>
		/// Minutes a report process may run before ReleaseAgentItems kills it; default 90,
		/// configured values clamped to 30..2880.
		/// </summary>
		static private int AgentMinutesUntilReportTimeout
		{
			get
			{
				if (!_agentMinutesUntilReportTimeout.HasValue)
				{
					int nDefault = 90;
					string strVal = System.Configuration.ConfigurationManager.AppSettings["MinutesUntilReportTimeout"];
					if (!string.IsNullOrEmpty(strVal))
					{
						nDefault = int.Parse(strVal);
						if (nDefault < 30) { nDefault = 30; }
						if (nDefault > 2880) { nDefault = 2880; }
						// With only one report slot, a configured timeout is further held to 90
						// minutes, so "600" becomes 90.
						if (AgentConcurrentReportJobsRunning == 1 && nDefault > 90) { nDefault = 90; }
					}
					_agentMinutesUntilReportTimeout = nDefault;
				}
				return _agentMinutesUntilReportTimeout.Value;
			}
			set
			{
				_agentConcurrentReportJobsRunning = value;
			}
		}
		static private int? _agentMinutesUntilReportTimeout = null;

		/// <summary>
		/// Number of queue slots held back for overdue scheduled reports when fetching other work.
		/// Default is Max(100, AgentJobQueueMax / 5); with a max of 500 that gives 100, with 1000
		/// it gives 200.
		/// </summary>
		static private int AgentJobQueueMinReportJobs //reserve slots for these committments when queueing jobs.
		{
			get
			{
				if (!_AgentJobQueueMinReportJobs.HasValue)
				{
					// This default reads AgentJobQueueMax, so it depends on that value being
					// cached (or read) first.
					int nDefault = Math.Max(100, AgentJobQueueMax / 5);
					string strVal = System.Configuration.ConfigurationManager.AppSettings["JobQueueMinReportJobs"];
					if (!string.IsNullOrEmpty(strVal))
					{
						nDefault = int.Parse(strVal);
						// An explicit 0 turns the reservation off; other values become at least 0
						// and at most half of AgentJobQueueMax (250 when the max is 500).
						if (nDefault != 0) //0 is off switch
						{
							if (nDefault < 0) { nDefault = 0; }
							if (nDefault > AgentJobQueueMax / 2) { nDefault = AgentJobQueueMax / 2; }
						}
					}
					_AgentJobQueueMinReportJobs = nDefault;
				}
				return _AgentJobQueueMinReportJobs.Value;
			}
			set
			{
				_AgentJobQueueMinReportJobs = value;
			}
		}
		static private int? _AgentJobQueueMinReportJobs = null;

		/// <summary>
		/// Cap on scheduled reports held in the queue; default equals AgentJobQueueMax. A
		/// configured 0 is kept as 0, which GetMoreAgentItems treats as no cap; other values are
		/// clamped between AgentJobQueueMin and AgentJobQueueMax.
		/// </summary>
		static private int AgentJobQueueMaxReportJobs
		{
			get
			{
				if (!_AgentJobQueueMaxReportJobs.HasValue)
				{
					int nDefault = AgentJobQueueMax;
					string strVal = System.Configuration.ConfigurationManager.AppSettings["JobQueueMaxReportJobs"];
					if (!string.IsNullOrEmpty(strVal))
					{
						nDefault = int.Parse(strVal);
						if (nDefault != 0)
						{
							if (nDefault < AgentJobQueueMin) { nDefault = AgentJobQueueMin; }
							if (nDefault > AgentJobQueueMax) { nDefault = AgentJobQueueMax; }
						}
					}
					_AgentJobQueueMaxReportJobs = nDefault;
				}
				return _AgentJobQueueMaxReportJobs.Value;
			}
			set
			{
				_AgentJobQueueMaxReportJobs = value;
			}
		}
		static private int? _AgentJobQueueMaxReportJobs = null;

		/// <summary>
		/// Next time ReleaseAgentItems samples report process memory; it is pushed 30 seconds ahead
		/// after each sampling pass.
		/// </summary>
		private static DateTime timeToCheckProcessMemory = DateTime.MinValue;
		static private int? _agentMaxReportJobMemoryMB = null;
		/// <summary>
		/// Private-memory limit in MB for a report process; default 500, 0 disables the check,
		/// other values clamped to 100..2000.
		/// </summary>
		static private int AgentMaxReportJobMemoryMB
		{
			get
			{
				if (!_agentMaxReportJobMemoryMB.HasValue)
				{
					int nDefault = 500;
					string strVal = System.Configuration.ConfigurationManager.AppSettings["MaxReportJobMemoryMB"];
					if (!string.IsNullOrEmpty(strVal))
					{
						nDefault = int.Parse(strVal);
						if (nDefault != 0) //0 is off switch
						{
							if (nDefault < 100) { nDefault = 100; }
							if (nDefault > 2000) { nDefault = 2000; }
						}
					}
					_agentMaxReportJobMemoryMB = nDefault;
				}
				return _agentMaxReportJobMemoryMB.Value;
			}
			set
			{
				_agentMaxReportJobMemoryMB = value;
			}
		}

		static private int? _agentMinutesUntilJobTimeout = null;
		/// <summary>
		/// Job timeout in minutes: default 480, configured values clamped to 30..1080, and held to
		/// 720 when only one job may run at once.
		/// </summary>
		static private int AgentMinutesUntilJobTimeout
		{
			get
			{
				if (!_agentMinutesUntilJobTimeout.HasValue)
				{
					int nDefault = 480;
					string strVal = System.Configuration.ConfigurationManager.AppSettings["MinutesUntilJobTimeout"];
					if (!string.IsNullOrEmpty(strVal))
					{
						nDefault = int.Parse(strVal);
						if (nDefault < 30) { nDefault = 30; }
						if (nDefault > 1080) { nDefault = 1080; }
						if (AgentConcurrentJobsRunning == 1 && nDefault > 720) { nDefault = 720; }
					}
					_agentMinutesUntilJobTimeout = nDefault;
				}
				return _agentMinutesUntilJobTimeout.Value;
			}
			set
			{
				_agentMinutesUntilJobTimeout = value;
			}
		}

		/// <summary>
		/// Missing setting means true; any value other than a case-insensitive "true" turns
		/// automatic bin recalculation off.
		/// </summary>
		static private bool AutoRecalculateBins
		{
			get
			{
				if (!_autoRecalculateBins.HasValue)
				{
					string strVal = System.Configuration.ConfigurationManager.AppSettings["AutoRecalculateBins"];
					if (string.IsNullOrEmpty(strVal))
					{
						_autoRecalculateBins = true;
					}
					else
					{
						_autoRecalculateBins = "true".Equals(strVal, StringComparison.OrdinalIgnoreCase);
					}
				}
				return _autoRecalculateBins.Value;
			}
		}
		static private bool? _autoRecalculateBins = null;

		/// <summary>
		/// Set by LogStatus and cleared by the first status-logging branch in ReleaseAgentItems
		/// that consumes it, so one request produces one status line.
		/// </summary>
		private static bool _logStatus = false;
		/// <summary>
		/// Overdue scheduled reports not yet queued, refreshed only when timeToCheckReportsAgain
		/// has passed and reused between refreshes.
		/// </summary>
		private static int _lastOverdueReportCount = 0;

		static private int? _agentSecondsBetweenFailoverCheck = null;
		/// <summary>
		/// Seconds between checks that the database server still matches the licensed server.
		/// Default 0 disables the check; other values are clamped to 30..3600, so a negative value
		/// becomes 30.
		/// </summary>
		static private int AgentSecondsBetweenFailoverCheck
		{
			get
			{
				if (!_agentSecondsBetweenFailoverCheck.HasValue)
				{
					int nDefault = 0;
					string strVal = System.Configuration.ConfigurationManager.AppSettings["FailOverCheckSeconds"];
					if (!string.IsNullOrEmpty(strVal))
					{
						nDefault = int.Parse(strVal);
						if (nDefault != 0) //0 is off switch
						{
							if (nDefault < 30) { nDefault = 30; }
							if (nDefault > 3600) { nDefault = 3600; }
						}
					}
					_agentSecondsBetweenFailoverCheck = nDefault;
				}
				return _agentSecondsBetweenFailoverCheck.Value;
			}
			set
			{
				_agentSecondsBetweenFailoverCheck = value;
			}
		}

		/// <summary>
		/// Read from appSettings on every access, not cached; an empty result means no notification
		/// mail is sent.
		/// </summary>
		static private string AgentEMailNotifications
		{
			get
			{
				string retVal = string.Empty;
				string strVal = System.Configuration.ConfigurationManager.AppSettings["EMailNotifications"];
				if (!string.IsNullOrEmpty(strVal))
				{
					retVal = strVal;
				}
				return retVal;
			}
		}

		/// <summary>
		/// Same pattern as AgentEMailNotifications: re-read on each access and empty when unset.
		/// </summary>
		static internal string AgentEMailSubscriptionExpirationWarning
		{
			get
			{
				string retVal = string.Empty;
				string strVal = System.Configuration.ConfigurationManager.AppSettings["EMailSubscriptionExpirationWarning"];
				if (!string.IsNullOrEmpty(strVal))
				{
					retVal = strVal;
				}
				return retVal;
			}
		}

		/// <summary>
		/// Shared state of CheckDatabaseAndLicensing; the DateTime fields are "not before" times,
		/// starting at MinValue so the first check runs at once.
		/// </summary>
		private static bool _databaseIsGoodToGo = false;
		static volatile ICustomXMLProcessor _customProcessor;
		private static bool _licenseCodeIsGood = false;
		/// <summary>
		/// Next license check; one minute after a good check, 15 seconds after a bad or failing
		/// one.
		/// </summary>
		private static DateTime _nextLicenseCheck = DateTime.MinValue;
		private static DateTime _nextLicenseEMail = DateTime.MinValue;
		private static DateTime _nextFailoverCheck = DateTime.MinValue;
		private static ValviVik.CribMaster.BOL.Managers.CMServerLicenseManager _licensemanager;

		/// <summary>
		/// Loads the default bar code mappings into AgentBarCodeMapper; called once the database
		/// connects unless MapBarCodes is "false".
		/// </summary>
		private void InitializeBarCodeMappings()
		{
			ValviVik.CribMaster.BOL.Util.BarCodeMappingList.LoadDefaultMappings(AgentBarCodeMapper);
		}

		/// <summary>
		/// Until the database check succeeds, records are written with an empty current user ID;
		/// CheckDatabaseAndLicensing then replaces the provider with AgentEmployee.
		/// </summary>
		public Agent(bool isWindows)
		{
			IsWindows = isWindows;
			EMPLOYEE.CurrentUserIDProvider = () => { return string.Empty; };
		}


		/// <summary>
		/// Resolved in order from the -PIPENAME command-line argument, then the PipeName setting,
		/// then "CMAGENT"; recomputed on each access.
		/// </summary>
		static private string AgentPipeName
		{
			get
			{
				string retVal = string.Empty;
				if (ValviVik.CribMaster.BOL.Managers.CommandLineManager.Global.HasSwitch("-PIPENAME"))
				{
					retVal = ValviVik.CribMaster.BOL.Managers.CommandLineManager.Global.GetSafeArgument("-PIPENAME", 0, string.Empty);
				}
				if (string.IsNullOrEmpty(retVal)) { retVal = System.Configuration.ConfigurationManager.AppSettings["PipeName"]; }
				if (string.IsNullOrEmpty(retVal)) { retVal = "CMAGENT"; }
				return retVal;
			}
		}

		/// <summary>
		/// Same order as the pipe name with -PIPEPORT and PipePort; a missing or non-numeric value
		/// falls back to 8000.
		/// </summary>
		static private int AgentPipePort
		{
			get
			{
				int retVal;
				string strPort = string.Empty;
				if (ValviVik.CribMaster.BOL.Managers.CommandLineManager.Global.HasSwitch("-PIPEPORT"))
				{
					strPort = ValviVik.CribMaster.BOL.Managers.CommandLineManager.Global.GetSafeArgument("-PIPEPORT", 0, string.Empty);
				}
				if (string.IsNullOrEmpty(strPort)) { strPort = System.Configuration.ConfigurationManager.AppSettings["PipePort"]; }
				if (string.IsNullOrEmpty(strPort) || !int.TryParse(strPort, out retVal))
				{
					retVal = 8000; //default port on which to listen.
				}
				return retVal;
			}
		}

		/// <summary>
		/// Creates the timers only when none exist, so a repeated call without StopTime leaves the
		/// running timers untouched.
		/// </summary>
		public void StartTime()
		{
			// -1 never equals a calendar day, so the finished-day value is re-read rather than
			// trusted from memory.
			_dayFinished = -1; //force reload
			if (mainTimer == null)
			{
				KeepWorking = true;
				startUp = true;
				// The first fill fires after _startDelay and then every
				// AgentFillJobQueueTimerMilliseconds.
				mainTimer = new System.Threading.Timer(FillJobQueue, null, _startDelay, AgentFillJobQueueTimerMilliseconds);

				//make assigning timer go off a half second after the fill timer starts
				assigningTimer = new System.Threading.Timer(AssignWork, null, (_startDelay + 5000 + AgentAssignJobsTimerMilliseconds), AgentAssignJobsTimerMilliseconds);
				// With the defaults the assigning timer first fires at 0 + 5000 + 500 = 5500 ms,
				// then every 500 ms.
				LogInfo("CmAgent started - Build {0}", Assembly.GetExecutingAssembly().GetName().Version.ToString());
			}
		}

		/// <summary>
		/// Clearing KeepWorking first makes any callback already running return or stop at its next
		/// KeepWorking check.
		/// </summary>
		public void StopTime()
		{
			KeepWorking = false;
			if (mainTimer != null)
			{
				mainTimer.Dispose();
				mainTimer = null;
			}
			if (assigningTimer != null)
			{
				assigningTimer.Dispose();
				assigningTimer = null;
			}
			if (pipeServer != null)
			{
				pipeServer.Abort();
				pipeServer = null;
			}
			// Clearing these caches makes the next StartTime re-read those appSettings values; the
			// other cached settings keep their values.
			_agentFillJobQueueTimerMilliseconds = null;
			_agentAssignJobsTimerMilliseconds = null;
			_agentJobQueueMin = null;
			_agentJobQueueMax = null;
			_agentConcurrentJobsRunning = null;
			_agentConcurrentReportJobsRunning = null;
			_useCmAgentPrint = null;
			LogInfo("CmAgent stopped - Build {0}", Assembly.GetExecutingAssembly().GetName().Version.ToString());
		}
		#endregion Timer Actions


		/// <summary>
		/// Returns true only when the database is connected and the license is valid. A thread that
		/// finds another check in progress gets false at once and skips its work for this tick.
		/// flushLicensing is passed to CheckLicensing and is forced on when the failover check
		/// finds that the database server changed.
		/// </summary>
		private bool CheckDatabaseAndLicensing(bool flushLicensing)
		{
			//allow a single thread to do this work
			if (1 == System.Threading.Interlocked.CompareExchange(ref imCheckingDatabase, 1, 0))
			{
				return false;
			}
			try
			{
				// Connection setup runs only until it succeeds once; after that only the license
				// part below repeats.
				if (!DatabaseIsGoodToGo && DateTime.Now > timeToTryDatabaseAgain)
				{
					bool connectionOK = InitDatabaseCommand.Execute();
					if (connectionOK)
					{
						if (!"false".Equals(System.Configuration.ConfigurationManager.AppSettings["MapBarCodes"], StringComparison.OrdinalIgnoreCase))
						{
							InitializeBarCodeMappings();
						}
						// The pipe server is started only after a good connection because it
						// writes its connection name to GlobalSettings.
						StartPipeServer();

						
						// Write all log and setting entries as this default employee.
						EMPLOYEE.CurrentUserIDProvider = () => { return AgentEmployee; };

						// This tells the db object not to record anythig as the last updater in the DB by default.
						if (!GlobalSettingsCache.Get("Advanced", "EnableCMServerAuditing", false))
						{
							EMPLOYEE.AuditUserIDProvider = () => { return string.Empty; };
						}
						Agent.LogInfo("Database connection successful at {0}", DateTimeHelper.Now);
					}
					else
					{
						// A failed connection is retried no sooner than a minute later.
						timeToTryDatabaseAgain = DateTime.Now.AddMinutes(1);
					}
					DatabaseIsGoodToGo = connectionOK;
				}

				if (DatabaseIsGoodToGo && DateTimeHelper.Now > NextLicenseCheck)
				{
					try
					{
						// Failover check: when the database server name differs from the one the
						// license manager holds, the cached manager is dropped and licensing is
						// reloaded with a flush.
						if (AgentSecondsBetweenFailoverCheck > 0 && DateTimeHelper.Now > NextFailoverCheck)
						{
							if (!string.Equals(Cfg.DatabaseServerName(WORMapperBusinessBase<GlobalSettings>.DatabaseKey), ((ValviVik.CribMaster.BOL.Managers.CMLicenseManager)LicenseManager).ServerName))
							{
								_licensemanager = null;
								flushLicensing = true;
							}
							NextFailoverCheck = DateTimeHelper.Now.AddSeconds(AgentSecondsBetweenFailoverCheck);
						}
						// CheckLicensing runs at most once per minute while things are good,
						// because NextLicenseCheck gates this block.
						LicenseCodeIsGood = ((ValviVik.CribMaster.BOL.Managers.CMLicenseManager)LicenseManager).CheckLicensing(flushLicensing);
						NextLicenseCheck = DateTimeHelper.Now.AddMinutes(1);

						if (!LicenseCodeIsGood)
						{
							//set the next check to 15 seconds so if you defer a machine in the CmAdmin... it should get restarted.
							NextLicenseCheck = DateTimeHelper.Now.AddSeconds(15);
							Agent.LogInfo("Check license");
						}
					}
					catch (Exception e)
					{
						LicenseCodeIsGood = false;
						NextLicenseCheck = DateTimeHelper.Now.AddSeconds(15);
						Agent.LogInfo("Check license - {0}", e.Message);
						if (DateTimeHelper.Now > NextLicenseEMail)
						{
							NextLicenseEMail = DateTimeHelper.Now.AddMinutes(60);
							// Mailable failures are raised at most once an hour, with
							// NextLicenseEMail as the gate; otherwise only the log line is
							// written.
							throw new AgentException(EventLogTypes.Error, true, "License Failure", ((LicenseManagerBase)LicenseManager).GetMachineID(), e.Message, e);
						}
					}
				}
				// Both conditions are needed; a good database with a bad license still returns
				// false.
				if (DatabaseIsGoodToGo && LicenseCodeIsGood)
				{
					return true;
				}
			}
			catch
			{
				// Any exception from the steps above leads to a false result and puts the next
				// database attempt a minute out.
				timeToTryDatabaseAgain = DateTime.Now.AddMinutes(1);
			}
			finally
			{
				System.Threading.Interlocked.Exchange(ref imCheckingDatabase, 0);
			}
			return false;
		}

		/// <summary>
		/// Places the agent's own config file (CmAgentTest.Exe.Config when IsWindows, otherwise
		/// CmAgent.exe.config) next to the print executable as its .config. A failed delete is
		/// ignored so the copy can still be tried; a failed copy is raised as an AgentException.
		/// </summary>
		private static void CopyConfigFile()
		{
			string outputConfig = AgentItems.CmAgentPrintExe + ".config";

			string config = Path.GetDirectoryName(outputConfig);
			if (IsWindows)
			{
				config = Path.Combine(config, "CmAgentTest.Exe.Config");
			}
			else
			{
				config = Path.Combine(config, "CmAgent.exe.config");
			}


			try
			{
				File.Delete(outputConfig);
			}
			catch (Exception /*e*/)
			{
				//ignore to see if we can copy over
			}
			try
			{
				File.Copy(config, outputConfig);
			}
			catch (Exception e)
			{
				throw new AgentException(EventLogTypes.Error, true, "Copy CmPrint Config", "CmAgentPrint.Exe.Config", e.Message, e);
			}
		}

		/// <summary>
		/// Fill-timer callback. It does nothing until the database is marked good; the initial
		/// connection is made by AssignWork's call to CheckDatabaseAndLicensing. Exceptions are
		/// logged and reported by HandleExceptionAndDoNotThrow, never rethrown to the timer.
		/// </summary>
		private void FillJobQueue(object workInfo)
		{
			if (1 == System.Threading.Interlocked.CompareExchange(ref imWorking, 1, 0))
			{
				return;
			}
			try
			{
				if (!KeepWorking || !DatabaseIsGoodToGo)
				{
					return;
				}
				
				// First pass after StartTime: copy the print config, load the user table list, and
				// check licensing with a forced flush before gathering work.
				if (startUp)
				{
					startUp = false;
					CopyConfigFile();
					//load the user table information first and try database and licensing check syncronously
					UserTableInfoList ulist = UserTableInfoList.GlobalList;
					if (CheckDatabaseAndLicensing(true))
					{
						GetMoreAgentItems();
					}
				}
				else if (CheckDatabaseAndLicensing(false))
				{
					GetMoreAgentItems();
				}
			}
			catch (Exception e)
			{
				HandleExceptionAndDoNotThrow(e);
			}
			finally
			{
				// Released with a plain write; AssignWork relies on this release after it calls
				// FillJobQueue directly.
				imWorking = 0;
			}
		}

		/// <summary>
		/// Writes the IPC connection name to GlobalSettings as the pipe name, with ":port" appended
		/// only when the port is not 8000 (for example "CMAGENT:8100"). A start failure is logged
		/// and the server object is kept.
		/// </summary>
		private void StartPipeServer()
		{
			//start log pipe server as a worker thread
			if (pipeServer == null)
			{
				pipeServer = new LogPipeServer(AgentPipeName, AgentPipePort);
				try
				{
					pipeServer.Start();
					if (pipeServer.PortNumber != 8000) //8000 is default
					{
						// write this port to CmGlobalSettings
						GlobalSettingsCache.Write("IPC", "ConnectionName", pipeServer.PipeName + ":" + pipeServer.PortNumber.ToString());
					}
					else
					{
						GlobalSettingsCache.Write("IPC", "ConnectionName", pipeServer.PipeName);
					}
				}
				catch (Exception e)
				{
					LogException(e);
				}
			}
		}

		/// <summary>
		/// Assign-timer callback: checks the database and license, starts pending items through
		/// ReleaseAgentItems, and on the change from busy to idle triggers an immediate queue
		/// refill instead of waiting for the next fill tick.
		/// </summary>
		private void AssignWork(object assignInfo)
		{
			if (1 == System.Threading.Interlocked.CompareExchange(ref imAssigning, 1, 0))
			{
				return;
			}
			try
			{
				if (!KeepWorking)
				{
					return;
				}
				// CheckDatabaseAndLicensing is also what first connects the database, since
				// FillJobQueue returns early until it succeeds.
				if (CheckDatabaseAndLicensing(false))
				{
					ReleaseAgentItems();
				}
				bool thisOneIsIdle = AgentItems.PendingCount == 0;
				// True only on the pass where the queue has just become empty; later idle passes
				// take the else branch.
				if (thisOneIsIdle && !_bIdle)
				{
					//see if we got a job from another server
					_bIdle = thisOneIsIdle;
					bool didWork = false;
					// Waits in 250 ms steps for any running fill to finish, then holds imWorking
					// itself.
					while (1 == System.Threading.Interlocked.CompareExchange(ref imWorking, 1, 0))
					{
						System.Threading.Thread.Sleep(250);
					}
					try
					{
						_bIdle = AgentItems.PendingCount == 0;
						if (_bIdle)
						{
							// While a recalc of all bins is requested, the bin check timer is
							// reset so the refill below queues the next batch at once.
							if (!string.IsNullOrEmpty(GlobalSettingsCache.Get(SettingsSection, "UpdateBinsDate", string.Empty)))
							{
								timeToCheckBinsToCalcAgain = DateTime.MinValue;
							}
							didWork = true;
							// imWorking is released just before the direct call so FillJobQueue
							// can take it; FillJobQueue's finally releases it again, which is why
							// didWork skips the release below.
							imWorking = 0;
							FillJobQueue(null);
							_bIdle = AgentItems.PendingCount == 0;
						}
					}
					finally
					{
						//allow a single thread to do this work - so long as it hasn't been done
						if (!didWork)
						{
							imWorking = 0;
						}
					}
				}
				else
				{
					_bIdle = thisOneIsIdle;
				}
			}
			catch (Exception e)
			{
				HandleExceptionAndDoNotThrow(e);
			}
			finally
			{
				imAssigning = 0;
			}
		}

		/// <summary>
		/// Creates the status item for one daily task. It joins the visible queue as a started Info
		/// item only when the task has a description and LogIt is set; otherwise the item is
		/// returned without being queued.
		/// </summary>
		private static AgentItem StartReport(DailyAgentTask task)
		{
			AgentJob aj = new AgentJob(ProcessingCodes.DailyProcessingTask) { StringParam = task.JobDescription };
			AgentItem retVal = new AgentItem(aj, String.Empty, 0, 0);
			if (!String.IsNullOrEmpty(task.JobDescription) && task.LogIt)
			{
				retVal.MyType = AgentItemType.Info;
				retVal.TimeStarted = DateTimeHelper.Now;
				retVal.ItemState = AgentItemState.Started;
				MyAgentItems.AddAgentItem(retVal);
			}
			return retVal;
		}

		/// <summary>
		/// Marks a daily task item finished and logs it; a null item is ignored.
		/// </summary>
		private static void FinishReport(AgentItem ai)
		{
			if (ai != null)
			{
				ai.ItemState = AgentItemState.Finished;
				ai.TimeFinished = DateTimeHelper.Now;
				ai.LogInfo();
			}
		}

		/// <summary>
		/// Deletes the BinaryImage row that carried a job once its content has been consumed.
		/// </summary>
		public static void DeleteBinaryImageRecord(int biNo)
		{
			SQLCommandParams.Execute("Delete FROM BinaryImage WHERE BinaryImageNo = {0}", biNo);
		}

		/// <summary>
		/// Missing files and other delete failures are ignored.
		/// </summary>
		public static void DeleteFile(string fileName)
		{
			try
			{
				File.Delete(fileName);
			}
			catch (Exception /*e*/)
			{
				//file not found etc...
			}
		}

		/// <summary>
		/// Recomputes the schedule's dates. With no next date the column is written as NULL, which
		/// keeps the schedule out of the "NextExecuteDate IS NOT NULL" queries in
		/// GetMoreAgentItems.
		/// </summary>
		public static void ReportScheduleToNextDate(int reportScheduleNo)
		{
			ReportSchedule.GetNextReportDatesArgs args = new ReportSchedule.GetNextReportDatesArgs(reportScheduleNo);
			ReportSchedule.GetNextReportDates(args);
			if (!args.NextExecuteDate.HasValue)
			{
				SQLCommandParams.Execute("Update ReportSchedule Set LastExecuteDate = {0}, NextExecuteDate = NULL WHERE ReportScheduleNo = {1}", args.LastExecuteDate, reportScheduleNo);
			}
			else
			{
				SQLCommandParams.Execute("Update ReportSchedule Set LastExecuteDate = {0}, NextExecuteDate = {1} WHERE ReportScheduleNo = {2}", args.LastExecuteDate, args.NextExecuteDate, reportScheduleNo);
			}
		}

		/// <summary>
		/// Moves a file into ErrorDir, deleting any same-named file first because File.Move fails
		/// on an existing target. Both failures are ignored, so the source may stay where it was.
		/// </summary>
		public static void MoveToErrorDir(string fileName)
		{
			if (File.Exists(fileName))
			{
				string outputFile = Path.Combine(ErrorDir, Path.GetFileName(fileName));
				try
				{
					File.Delete(outputFile);
				}
				catch (Exception /*e*/)
				{
					//ignore - hope move works.
				}
				try
				{
					File.Move(fileName, outputFile);
				}
				catch (Exception /*e*/)
				{
				}
			}
		}

		/// <summary>
		/// Same as MoveToErrorDir but into SuccessDir.
		/// </summary>
		public static void MoveToSuccessDir(string fileName)
		{
			if (File.Exists(fileName))
			{
				string successFile = Path.Combine(SuccessDir, Path.GetFileName(fileName));
				try
				{
					File.Delete(successFile);
				}
				catch (Exception /*e*/)
				{
					//ignore - hope move works.
				}
				try
				{
					File.Move(fileName, successFile);
				}
				catch (Exception /*e*/)
				{
				}
			}
		}

		/// <summary>
		/// Removes the source of a processed job: the BinaryImage row when biNo is positive,
		/// otherwise the file. Only one of the two is touched.
		/// </summary>
		internal static void PurgeSource(string fileName, int biNo)
		{
			if (biNo > 0)
			{
				Agent.DeleteBinaryImageRecord(biNo);
			}
			else if (!string.IsNullOrEmpty(fileName))
			{
				Agent.DeleteFile(fileName);
			}
		}

		/// <summary>
		/// Turns an XML request document into queued work. The result stays NotRecognized unless a
		/// serverrequest element exists; report, printonepo, edionepo and sendemail requests end as
		/// RetryLater, and a failing serverjob sets NotRecognized. Each later element can overwrite
		/// an earlier result, and the ASN, order response and custom handlers can replace it
		/// entirely.
		/// </summary>
		internal static JobDispensation ProcessXMLDoc(WxXmlDocument xdoc, string fileName, int biNo, string scheduleEMailAddress)
		{
			JobDispensation retVal = JobDispensation.NotRecognized;

			if (xdoc.HasChildNodes)
			{
				// look for XML formatted jobs
				XmlNodeList reqs = xdoc.SelectNodes("serverrequest");
				foreach (XmlNode n in reqs)
				{
					// A serverrequest element with no recognised children still counts as
					// Successful.
					retVal = JobDispensation.Successful;
					//foreach serverrequest
					//foreach report
					//take the filename and a list of fields with values
					//make it from a filename and list of fields with values and an output name
					foreach (XmlNode jn in n.SelectNodes("report"))
					{
						if (jn.HasChildNodes)
						{
							// The selection formula starts from crystalselectionformula and gains
							// one AND clause per fieldselection pair that has both a name and a
							// value.
							string crystalFilter = String.Empty;
							CmReportRequest rnp = new CmReportRequest();

							rnp.RptName = xdoc.GetStringFromNode(jn, "filename");

							crystalFilter = xdoc.GetStringFromNode(jn, "crystalselectionformula");

							// GetIntFromNode is read twice; only positive PO numbers are added.
							if (xdoc.GetIntFromNode(jn, "ponumber") > 0)
							{
								rnp.PONumbers.Add(xdoc.GetIntFromNode(jn, "ponumber"));
							}

							foreach (XmlNode sn in jn.SelectNodes("fieldselection"))
							{
								string fieldName = xdoc.GetStringFromNode(sn, "fieldname");
								string fieldValue = xdoc.GetStringFromNode(sn, "fieldvalue");
								if (!string.IsNullOrEmpty(fieldName) && !string.IsNullOrEmpty(fieldValue))
								{
									SQLHelper.AppendWhereSQL(ref crystalFilter, "AND", "{0} = {1}", fieldName, fieldValue);
								}
							}
							
							foreach (XmlNode fn in jn.SelectNodes("formulaset"))
							{
								string formulaName = xdoc.GetStringFromNode(fn, "formulaname");
								string formulaValue = xdoc.GetStringFromNode(fn, "formulavalue");

								if (!string.IsNullOrEmpty(formulaName) && !string.IsNullOrEmpty(formulaValue))
								{
									rnp.FormulaSettings.Add(
										new CmReportRequest.FormulaSetting(formulaName, formulaValue));
								}
							}
							rnp.SelectionFormula = crystalFilter;
							string strTmp = xdoc.GetStringFromNode(jn, "reporttitle");
							if (!string.IsNullOrEmpty(strTmp))
							{
								rnp.FormulaSettings.Add(new CmReportRequest.FormulaSetting("Title", strTmp));

							}

							strTmp = xdoc.GetStringFromNode(jn, "rangelabel");
							if (!string.IsNullOrEmpty(strTmp))
							{
								rnp.FormulaSettings.Add(new CmReportRequest.FormulaSetting("RangeLabel", strTmp));

							}

							//now what out printer name from the jn
							rnp.Printer = xdoc.GetStringFromNode(jn, "printername");
							// Print codes are flags: a printer name adds SpecifiedPrinter and an
							// email address adds EMail, so both can apply to one report.
							if (!string.IsNullOrEmpty(rnp.Printer))
							{
								rnp.ThePrintCode |= PrintCode.SpecifiedPrinter;
							}

							rnp.EMailAddress = xdoc.GetStringFromNode(jn, "emailaddress");
							if (!string.IsNullOrEmpty(rnp.EMailAddress))
							{
								rnp.ThePrintCode |= PrintCode.EMail;
							}

							rnp.Subject = xdoc.GetStringFromNode(jn, "subject");
							rnp.Message = xdoc.GetStringFromNode(jn, "message");

							// Report requests are saved as APrintOutput persistent jobs; the
							// source is purged right after each save.
							PersistantJob pj = PersistantJob.Create(ProcessingCodes.APrintOutput);
							pj.TheReportRequest = rnp;
							pj.Save();
							Agent.PurgeSource(fileName, biNo);
							retVal = JobDispensation.RetryLater;
						}
					}

					// also look for RECALC, AND PRINT etc.
					foreach (XmlNode rcn in n.SelectNodes("recalconecrib"))
					{
						// recalconecrib takes its crib number from the crib element; errors while
						// queuing are ignored.
						if (rcn.HasChildNodes)
						{
							AgentJob aj = new AgentJob();
							try
							{
								aj.Job = ProcessingCodes.RecalculateNeedsForOneCrib;
								aj.NumericParam = xdoc.GetIntFromNode(rcn, "crib");
								MyAgentItems.AddAgentItem(new AgentItem(aj, String.Empty, biNo));
							}
							catch (Exception /*e*/)
							{
								//ignore... the file mustn't be correct
							}
						}
					}

					// recalcallbins queues the same job code without a crib number.
					foreach (XmlNode rcn in n.SelectNodes("recalcallbins"))
					{
						if (rcn.HasChildNodes)
						{
							AgentJob aj = new AgentJob();
							try
							{
								aj.Job = ProcessingCodes.RecalculateNeedsForOneCrib;
								MyAgentItems.AddAgentItem(new AgentItem(aj, String.Empty, biNo));
							}
							catch (Exception /*e*/)
							{
								//ignore... the file mustn't be correct
							}
						}
					}

					// Single PO print: defaults to PO.Rpt and adds printer and email flags like a
					// report.
					foreach (XmlNode rcn in n.SelectNodes("printonepo"))
					{
						if (rcn.HasChildNodes)
						{
							CmReportRequest rnp = new CmReportRequest();
							rnp.PONumbers.Add(xdoc.GetIntFromNode(rcn, "ponumber"));
							rnp.RptName = "PO.Rpt";

							//now what out printer name from the jn
							rnp.Printer = xdoc.GetStringFromNode(rcn, "specifiedprinter");
							if (!string.IsNullOrEmpty(rnp.Printer))
							{
								rnp.ThePrintCode |= PrintCode.SpecifiedPrinter;
							}

							rnp.EMailAddress = xdoc.GetStringFromNode(rcn, "emailaddress");
							if (!string.IsNullOrEmpty(rnp.EMailAddress))
							{
								rnp.ThePrintCode |= PrintCode.EMail;
							}

							// A non-zero edi element replaces the print code outright with EDILink
							// and switches to EDI.Rex, so any printer or email flags set above are
							// dropped.
							if (xdoc.GetIntFromNode(rcn, "edi") != 0)
							{
								rnp.RptName = "EDI.Rex";
								rnp.ThePrintCode = PrintCode.EDILink;
							}

							rnp.CustomFormatFile = xdoc.GetStringFromNode(rcn, "customformfile");

							PersistantJob pj = PersistantJob.Create(ProcessingCodes.APrintOutput);
							pj.TheReportRequest = rnp;
							pj.Save();
							Agent.PurgeSource(fileName, biNo);
							retVal = JobDispensation.RetryLater;
						}
					}
					// EDI output for one PO, saved as a persistent job like the print case.
					foreach (XmlNode rcn in n.SelectNodes("edionepo"))
					{
						if (rcn.HasChildNodes)
						{
							CmReportRequest rnp = new CmReportRequest();
							rnp.PONumbers.Add(xdoc.GetIntFromNode(rcn, "ponumber"));
							rnp.RptName = "EDI.Rex";
							rnp.ThePrintCode = PrintCode.EDILink;
							rnp.EMailAddress = xdoc.GetStringFromNode(rcn, "emailaddress");
							PersistantJob pj = PersistantJob.Create(ProcessingCodes.APrintOutput);
							pj.TheReportRequest = rnp;
							pj.Save();
							Agent.PurgeSource(fileName, biNo);
							retVal = JobDispensation.RetryLater;
						}
					}

					// Generic job: the processingcode value is cast directly to ProcessingCodes,
					// and the numeric, float and string parameters are copied across.
					foreach (XmlNode nx in n.SelectNodes("serverjob"))
					{
						if (nx.HasChildNodes)
						{
							AgentJob aj = new AgentJob();
							try
							{
								aj.Job = (ProcessingCodes)xdoc.GetIntFromNode(nx, "processingcode");
								aj.NumericParam = xdoc.GetIntFromNode(nx, "numericparam");
								aj.NumericParam2 = xdoc.GetIntFromNode(nx, "numericparam2");
								aj.DoubleParam = xdoc.GetNullableDoubleFromNode(nx, "floatparam");
								aj.StringParam = xdoc.GetStringFromNode(nx, "stringparam");
								aj.StringParam2 = xdoc.GetStringFromNode(nx, "stringparam2");
								aj.OverrideEMailAddress = xdoc.GetStringFromNode(nx, "OverrideEmailAddress");
								// A schedule email address, when given, replaces the stringparam2
								// value from the document.
								if (!string.IsNullOrEmpty(scheduleEMailAddress))
								{
									aj.StringParam2 = scheduleEMailAddress;
								}
								aj.PersistantJob1.BiNo = biNo;
								MyAgentItems.AddAgentItem(new AgentItem(aj, String.Empty, biNo));
							}
							catch (Exception /*e*/)
							{
								//ignore... the file mustn't be correct
								retVal = JobDispensation.NotRecognized;
							}
						}
					}

					// The leading "//" makes this selection search the whole document, not only
					// the current serverrequest.
					foreach (XmlNode nx in n.SelectNodes("//sendemail"))
					{
						AgentJob aj = new AgentJob();
						aj.Job = ProcessingCodes.SendEMailMessage;
						aj.PersistantJob1.Job = ProcessingCodes.SendEMailMessage;
						aj.PersistantJob1.TheReportRequest = new CmReportRequest();
						aj.PersistantJob1.TheReportRequest.EMailAddress = xdoc.GetStringFromNode(nx, "//emailaddress");
						aj.PersistantJob1.TheReportRequest.EMailCC = xdoc.GetStringFromNode(nx, "//emailcc");
						aj.PersistantJob1.TheReportRequest.EMailBCC = xdoc.GetStringFromNode(nx, "//emailbcc");
						aj.PersistantJob1.TheReportRequest.Subject = xdoc.GetStringFromNode(nx, "//subject");
						aj.PersistantJob1.TheReportRequest.Message = xdoc.GetStringFromNode(nx, "//message");
						MyAgentItems.AddAgentItem(new AgentItem(aj, String.Empty, biNo));
						retVal = JobDispensation.RetryLater;
					}
				}

				//allow interface developers to roll their own job agents
				XmlNodeList asnl = xdoc.SelectNodes("AdvanceShipmentNotice");
				// ASN and order response documents are handed to Prophet, and its result is
				// returned directly, overriding anything gathered above.
				if (asnl.Count > 0)
				{
					return Prophet.ProcessAsnList(xdoc, asnl, fileName);
				}
				XmlNodeList ordres = xdoc.SelectNodes("OrderResponse");
				if (ordres.Count > 0)
				{
					return Prophet.ProcessOrderResponseList(xdoc, ordres, fileName);
				}
				// The custom processor is consulted only when nothing above recognised the
				// document.
				if (retVal == JobDispensation.NotRecognized && CustomXMLProcessor !=null)
				{
					retVal = CustomXMLProcessor.ProcessXMLDoc(xdoc, fileName);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Created on first use from the CustomXMLProcessor setting or the default type name.
		/// Type.GetType is called with throwOnError true, so an unknown type raises an exception
		/// here.
		/// </summary>
		private static ICustomXMLProcessor CustomXMLProcessor
		{
			get
			{
				if (_customProcessor == null)
				{
					string processorClass = System.Configuration.ConfigurationManager.AppSettings["CustomXMLProcessor"];
					if (string.IsNullOrEmpty(processorClass)) { processorClass = "ValviVik.CribMaster.Custom.CustomXMLProcessor,CmCustom"; }
					_customProcessor = (ICustomXMLProcessor)Activator.CreateInstance(Type.GetType(processorClass, true));
				}
				return _customProcessor;
			}
		}

		/// <summary>
		/// Logs the request, loads the XML from disk and processes it; any failure is wrapped in an
		/// AgentException that does not ask for email notification.
		/// </summary>
		public static JobDispensation ProcessXMLReportFile(string fileName, int bino, string scheduleEMailAddress)
		{
			JobDispensation retVal = JobDispensation.Successful;
			WxXmlDocument xdoc = new WxXmlDocument();
			ValviVik.CribMaster.Data.EventLog.LogAnEvent("Server process XML File {0}", EventLogTypes.Information, "Server Process XML", fileName, fileName);
			try
			{
				using (Stream fstream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				{
					xdoc.Load(fstream);
				}
				retVal = ProcessXMLDoc(xdoc, fileName, bino, scheduleEMailAddress);
			}
			catch (Exception e)
			{
				throw new AgentException(EventLogTypes.Error, false, "Process XML File", Path.GetFileName(fileName), e.Message, e);
			}
			return retVal;
		}

		/// <summary>
		/// Dispatches a queued job stream on its normalised, upper-case extension without a dot.
		/// When no extension is passed it comes from the file name, and a name with no extension
		/// counts as "TMP"; for example null with "job.pjb" gives "PJB", and a passed ".xml" gives
		/// "XML".
		/// </summary>
		internal static JobDispensation ProcessStream(Stream stream, string fileExtension, string fileName, int bino)
		{
			JobDispensation retVal = JobDispensation.Successful;

			// An empty stream is reported as NotRecognized, which leads GetMoreAgentItems to mark
			// the record as unprocessable.
			if (stream.Length < 1)
			{
				retVal = JobDispensation.NotRecognized;
			}
			else if (fileExtension == null)
			{
				// Path.GetExtension returns "" for a name without an extension, which takes the
				// "TMP" branch below.
				fileExtension = Path.GetExtension(fileName);
				if (fileExtension != null)
				{
					if (fileExtension.Length > 1)
					{
						fileExtension = fileExtension.Substring(1).ToUpperInvariant();
					}
					else
					{
						fileExtension = "TMP";
					}
				}
			}
			else
			{
				// A passed extension loses only one leading dot; a lone "." stays as it is.
				if (fileExtension.Length > 1 && fileExtension[0] == '.')
				{
					fileExtension = fileExtension.Substring(1);
				}
				fileExtension = fileExtension.ToUpperInvariant();
			}

			// TMP streams carry a serialized AgentJob; its job code decides how it is queued.
			if (fileExtension == "TMP")
			{
				AgentJob aj = new AgentJob();
				retVal = aj.LoadTmpStream(stream);
				if (retVal == JobDispensation.Successful)
				{
					switch (aj.Job)
					{
						// A Print request is turned into RngPrintOutput, building the report
						// request from NumericParam (PO sequence) and NumericParam2 (print code);
						// for sequence 42 the subject and output name become "PO Seq 42".
						case ProcessingCodes.Print:
							{
								//translate this job to RngPrint and reEnque it
								aj.Job = ProcessingCodes.RngPrintOutput;
								aj.PersistantJob1.BiNo = bino;
								aj.PersistantJob1.Job = ProcessingCodes.Print;
								aj.PersistantJob1.TheReportRequest =
									new CmReportRequest(aj.NumericParam.Value, (PrintCode)aj.NumericParam2.Value);
								aj.PersistantJob1.TheReportRequest.EMailAddress = aj.OverrideEMailAddress;
								aj.PersistantJob1.TheReportRequest.Subject = "PO Seq " + aj.NumericParam.ToString();
								aj.PersistantJob1.TheReportRequest.OutputFileName = aj.PersistantJob1.TheReportRequest.Subject;
								aj.PersistantJob1.TheReportRequest.AgentDescription = String.Format("Server Print PO {0}",
									aj.NumericParam.Value);
								MyAgentItems.AddAgentItem(new AgentItem(aj, fileName, bino));
								break;
							}
						// Requests in the older format are matched to a "Scheduled Print Job"
						// BinaryImage with the same data CRC, and the first one with a
						// ReportSchedule is queued as a scheduled report.
						case ProcessingCodes.APrintOutput:
						case ProcessingCodes.EdiMonthlyFileExport:
							{
								//it is an old job request format... so we look up to find the new format job request...
								BinaryImage bi = BinaryImage.Get(bino);
								// ImageSourceType 3 is the type these scheduled print jobs are
								// stored under in this query.
								var bil = BinaryImage.GetList("IMAGESOURCETYPE = 3 AND IMAGEDATACRC = {0} AND ImageDescription = 'Scheduled Print Job'", string.Empty, bi.ImageDataCRC);
								if (bil != null && bil.Count > 0)
								{
									foreach (BinaryImage biTarget in bil)
									{
										ReportSchedule rs = ReportSchedule.GetFirst("BINARYIMAGENO = {0}", string.Empty, biTarget.BinaryImageNo);
										if (rs != null)
										{
											aj.Job = ProcessingCodes.ScheduledReportProcess;
											aj.StringParam = rs.ReportDescription;
											aj.StringParam2 = rs.EmailAddress;
											AgentItem ai = new AgentItem(aj, string.Empty, 0, rs.ReportScheduleNo);
											ai.ReportScheduleNo = rs.ReportScheduleNo;
											ai.Description = rs.ReportDescription;
											ai.MyType = AgentItemType.ScheduledReport;
											ai.TheReportSchedule = rs;
											MyAgentItems.AddAgentItem(ai);
											// The consumed request record is deleted only once a
											// matching schedule is queued; the break stops after
											// the first match.
											if (bino > 0)
											{
												SQLCommandParams.Execute("Delete FROM BinaryImage WHERE BinaryImageNo = {0}", bino);
											}
											break;
										}
									}
								}
								else
								{
									// With no matching schedule the request is logged and its
									// record deleted, so it is not fetched again.
									Agent.LogError("\"Server Send\" request received from 7.x client, but could not be processed");
									if (bino > 0)
									{
										SQLCommandParams.Execute("Delete FROM BinaryImage WHERE BinaryImageNo = {0}", bino);
									}
								}
								//ignore new job requests from old versions. They are no longer supported.
								break;
							}
						// Any other job code is queued unchanged with its source file and record
						// number.
						default:
							{
								MyAgentItems.AddAgentItem(new AgentItem(aj, fileName, bino));
								break;
							}
					} //switch
				}
			}
			else if (fileExtension == "PJB")
			{
				// PJB streams hold a serialized PersistantJob; a null result means the stream
				// could not be read.
				AgentJob aj = new AgentJob();

				aj.PersistantJob1 = PersistantJob.LoadPersistantJobStream(stream);
				if (aj.PersistantJob1 != null)
				{
					aj.Job = aj.PersistantJob1.Job;
                    //Set the BINO in case it gets re-queued later on
                    aj.PersistantJob1.BiNo = bino;
					AgentItem ai = new AgentItem(aj, fileName, bino);
					ai.Description = aj.PersistantJob1.TheReportRequest.AgentDescription;
					// With no stored description the queue shows "<job code> Requested by
					// <employee name>".
					if (string.IsNullOrEmpty(ai.Description))
					{
						ai.Description = aj.Job.ToString() + " Requested by " + aj.PersistantJob1.RequestingEmployeeName;
					}
					MyAgentItems.AddAgentItem(ai);
				}
				else
				{
					retVal = JobDispensation.NotRecognized;
				}
			}
			else if (fileExtension == "XML")
			{
				// XML with no usable file name is parsed from the stream; otherwise the file on
				// disk is read instead.
				AgentJob aj = new AgentJob();
				aj.PersistantJob1.BiNo = bino;
				if (string.IsNullOrEmpty(fileName))
				{
					WxXmlDocument xdoc = new WxXmlDocument();
					xdoc.Load(stream);
					retVal = ProcessXMLDoc(xdoc, fileName, bino, string.Empty);
				}
				else
				{
					retVal = ProcessXMLReportFile(fileName, bino, string.Empty);
				}
			}
			else if (fileExtension == "BCH" || fileExtension == "CSV")
			{

				/*
				the name of the bch has to be kept across calls and CribMaster doesn't 
				always get the filename, so we get it here from the name of the file, save it 
				locally and then move it into the update dir so that when it is read it has the filename

				we copy it down to a stage directory and rename it then
				*/
				try
				{
					// The GUID keeps names unique: "counts.bch" with extension "BCH" becomes
					// "counts-<guid>.BCH". A name without a dot keeps its plain name.
					fileName = Path.GetFileName(fileName);
					int lastPeriod = fileName.LastIndexOf(".");
					if (lastPeriod > -1)
					{
						fileName = fileName.Substring(0, lastPeriod);
						fileName = String.Format("{0}-{1}.{2}", fileName, Guid.NewGuid(), fileExtension);
					}
					// The data is first written under UpdateDir\Stage and then moved into
					// UpdateDir, so the file appears in UpdateDir in one step with its full
					// content.
					string dir = Path.Combine(Agent.UpdateDir, "Stage");
					if (!Directory.Exists(dir))
					{
						Directory.CreateDirectory(dir);
					}
					dir = Path.Combine(dir, fileName);
					using (FileStream output = File.Create(dir, 4096, System.IO.FileOptions.None))
					{
						// Stream.Read can return fewer bytes than asked for, so it is called until
						// the buffer holds the whole stream.
						byte[] buffer = new byte[stream.Length];
						StreamReader reader = new StreamReader(stream);
						int offset = 0;
						while (offset < stream.Length)
						{
							offset += stream.Read(buffer, offset, (int)stream.Length - offset);
						}
						output.Write(buffer, 0, (int)stream.Length);
						output.Flush(true);
						output.Close();
					}

					string outputFile = Path.Combine(Agent.UpdateDir, fileName);
					if (File.Exists(outputFile))
					{
						File.Delete(outputFile);
					}
					bool copied = false;
					Stopwatch sw = new Stopwatch();
					sw.Start();
					Exception cex = null;
					// The move is retried in a tight loop for up to five seconds; the last
					// exception is kept for the log line.
					while (!copied && sw.ElapsedMilliseconds < 5000)
					{
						try
						{
							File.Move(dir, outputFile);
							copied = true;
						}
						catch (Exception exC)
						{
							cex = exC;
						}
					}
					// A failed move makes the result NotRecognized, but the BinaryImage row below
					// is deleted in either case.
					if (!copied)
					{
						LogInfo("Failed to move file from STAGE - {0}", cex.Message);
						retVal = JobDispensation.NotRecognized;
					}
					//file was consumed - delete it from the database.
					SQLCommandParams.Execute("Delete FROM BinaryImage WHERE BinaryImageNo = {0}", bino);
				}
				catch (Exception /*e*/)
				{
					retVal = JobDispensation.NotRecognized;
				}
			}
			else
			{
				//Unknown Job - maybe we will support it once we have a custom processor
				AgentItem ai = new AgentItem(null, fileName, 0);
				// An unrecognised extension is still queued, with no job attached.
				MyAgentItems.AddAgentItem(ai);
			}
			return retVal;
		}

		/// <summary>
		/// Returns the static task table itself, in the same order PerformDailyCheck runs it.
		/// </summary>
		public static IList<DailyAgentTaskInfo> GetDailyAgentTaskList()
		{
			return _dailyTasks;
		}

		/// <summary>
		/// Runs the daily task table while DoingDay is set. Tasks numbered below Section are
		/// skipped, and Section is written to GlobalSettings after each task, so a restart resumes
		/// where processing stopped. Any exception is rethrown after the retry and report timers
		/// are set, and the daily item is retried later through RemoveFinishedItems.
		/// </summary>
		public static void PerformDailyCheck()
		{
			if (DoingDay)
			{
				DateTime currentServerTime = DateTimeHelper.CurrentTime;

				// Retention settings in months, with defaults used when unset; the lower limits
				// are applied just below.
				int auditMonths = GlobalSettingsCache.Get("Options", "MonthsToRetain", 36);
				int purchaseMonths = GlobalSettingsCache.Get("Options", "MonthsToRetainPurchasing", 0);
				int reservationMonths = GlobalSettingsCache.Get("Options", "MonthsToRetainReservations", 3);
				MonthsToRetainWOs = GlobalSettingsCache.Get("Options", "MonthsToRetainWOs", 0);
				int auditAuditMonths = GlobalSettingsCache.Get("Options", "MonthsToRetainAudit", 12);

				// Retention months floor at 12 for audit and purchasing, 1 for reservations and 3
				// for audit history; a purchasing value of 0 means "same as audit".
				if (auditMonths < 12)
				{
					auditMonths = 12;
				}
				if (purchaseMonths == 0)
				{
					purchaseMonths = auditMonths;
				}
				else if (purchaseMonths < 12)
				{
					purchaseMonths = 12;
				}
				if (reservationMonths < 1)
				{
					reservationMonths = 1;
				}

				if (auditAuditMonths < 3)
				{
					auditAuditMonths = 3;
				}

				// Months are counted as 30 days plus one extra day: the default 36 months reaches
				// back 1 + 36 * 30 = 1081 days, and 3 reservation months reach back 91 days.
				DateTime oldestAuditDate = currentServerTime.AddDays(-1 - (auditMonths * 30));
				DateTime oldestPurchaseDate = currentServerTime.AddDays(-1 - (purchaseMonths * 30));
				DateTime oldestReservationDate = currentServerTime.AddDays(-1 - (reservationMonths * 30));

				DateTime topDate = currentServerTime.AddDays(-7);
				DateTime oneMonth = currentServerTime.AddDays(-30);
				DateTime auditOldestDate = currentServerTime.AddDays(-1 - (auditAuditMonths * 30)); 

				// A non-zero Section on entry means a previous run stopped part way.
				if (Section > 0)
				{
					LogInfo(ValviVik.CribMaster.BOL.Properties.Resources.IDS_DAILYCHECKRESUMEFROMPREVIOUSATTEMPT, Section);
				}
				try
				{
					// A fresh DailyAgentTask is built from each table entry; JobNeedsToRun decides
					// per task whether it applies today.
					foreach (DailyAgentTaskInfo ti in _dailyTasks)
					{
						DailyAgentTask task = new DailyAgentTask(ti);
						AgentItem aiReport = null;

						if (KeepWorking)
						{
							try
							{
								if (task.JobNumber >= Section)
								{
									// Section is advanced before the task runs, so it names the
									// task in progress if the run stops here.
									Section = task.JobNumber;
									if (task.JobNeedsToRun())
									{
										aiReport = StartReport(task);
										// Purge tasks get their cutoff date by job number; for
										// example job 58 and job 59 both use the purchasing
										// cutoff.
										switch (task.JobNumber)
										{
											case 57:
												task.PassedDate = oldestAuditDate;
												break;
											case 58:
												task.PassedDate = oldestPurchaseDate;
												break;
											case 59:
												task.PassedDate = oldestPurchaseDate; //for the purpose of PO records use purchase retention
												break;
											case 63:
												task.PassedDate = topDate;
												break;
											case 72:
												task.PassedDate = auditOldestDate;
												break;
											case 73:
												task.PassedDate = oldestReservationDate;
												break;
											case 83:
												task.PassedDate = oneMonth;
												break;
											case 92:
												task.PassedDate = oldestAuditDate;
												break;
										}
										// PrintList is cleared before each task so only PO lists
										// produced by this task become EdiMonthlyFileExport jobs.
										PrintList = null;
										task.Save();
										// Recording a success time that has already passed lets
										// the next failure be reported at once.
										timeToReportDailyProcessingFailure = currentServerTime;
										if (PrintList != null)
										{
											foreach (CmReportRequest crl in PrintList)
											{
												if (crl.PONumbers.Count > 0)
												{
													PersistantJob pj = PersistantJob.Create(ProcessingCodes.EdiMonthlyFileExport);
													pj.TheReportRequest = crl;
													pj.Save();
												}
											}
										}
										//set section
										SQLCommandParams.Execute(
											string.Format("Update GlobalSettings SET Int = {0} WHERE KeyName = '{1}_CmServerSection'",
											Section, SettingsSection));
										FinishReport(aiReport);
									}
								}

							}
							catch (Exception e)
							{
								Logger.Error(string.Format("Error processing task {0}-{1}", ti.JobNumber, ti.JobDescription), ValviVik.CribMaster.Util.ExceptionHelper.GetInnermostException(e));
								bool reportIt = true;
								// After any task failure the daily item may be retried one minute
								// later.
								timeToRetryDailyProcessing = DateTimeHelper.Now.AddMinutes(1);
								// Failures are mailed at most once an hour; repeats within the
								// hour are raised with reporting off.
								if (DateTimeHelper.Now > timeToReportDailyProcessingFailure)
								{
									timeToReportDailyProcessingFailure = DateTimeHelper.Now.AddMinutes(60);
								}
								else
								{
									reportIt = false;
								}
								if (aiReport != null)
								{
									aiReport.TimeFinished = DateTimeHelper.Now;
									aiReport.ItemState = AgentItemState.Error;
									aiReport.Note = e.Message;
								}

								//Allow for jobs to be skipped so the one day a year jobs don't blow out the whole process every day
								if (task.TaskInfo.CanSkipOnfail)
								{
									// For skippable tasks Section moves past the failed one, so
									// the retry continues with the next task instead of failing on
									// the same one again.
									Section++;
									throw new AgentException(EventLogTypes.Error, true, "Daily Processing Fail and Skip ", string.Format("{0}-{1}", ti.JobNumber, ti.JobDescription), e.Message, e);
								}
								throw new AgentException(EventLogTypes.Error, reportIt, "Daily Processing", string.Format("{0}-{1}", ti.JobNumber, ti.JobDescription), e.Message, e);
							}
						}
						else
						{
							// Stopping the agent ends the run here with Section unchanged, so the
							// next run resumes from the same task.
							throw new Exception("Daily Processing Interupted");
						}
					}
					// Completion of the weekly, yearly and monthly cycles is recorded only after
					// every task has run.
					if (DoingWeek)
					{
						DoingWeek = false;
						WeekFinished = ThisWeek;
						GlobalSettingsCache.Write(SettingsSection, "Week", (int)ThisWeek);
						if (LicenseController)
						{
							ValviVik.CribMaster.Data.EventLog.LogAnEvent("Week {0} To {1}", EventLogTypes.Error,
								"Daily Processing", ValviVik.CribMaster.BOL.Properties.Resources.IDS_WEEKLYPROCESSINGCOMPLETE, WeekFinished, ThisWeek);
						}
					}
					if (DoingYear)
					{
						DoingYear = false;
						YearFinished = currentServerTime.Year;
						GlobalSettingsCache.Write(SettingsSection, "Year", currentServerTime.Year);
						if (LicenseController)
						{
							ValviVik.CribMaster.Data.EventLog.LogAnEvent(ValviVik.CribMaster.BOL.Properties.Resources.IDS_YEARLYPROCESSINGCOMPLETE, 
								EventLogTypes.Success, ValviVik.CribMaster.BOL.Properties.Resources.IDS_PROCESS, 
								currentServerTime.Year.ToString());
						}
					}
					if (DoingMonth)
					{
						DoingMonth = false;
						MonthFinished = currentServerTime.Month;
						GlobalSettingsCache.Write(SettingsSection, "Month", currentServerTime.Month);
						if (LicenseController)
						{
							ValviVik.CribMaster.Data.EventLog.LogAnEvent(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MONTHLYPROCESSINGCOMPLETE,
								EventLogTypes.Success, ValviVik.CribMaster.BOL.Properties.Resources.IDS_PROCESS,
								currentServerTime.Month.ToString());
							// A finished month either marks a generic purchasing action or sets
							// UpdateBinsDate, which makes GetMoreAgentItems recalculate all bins.
							if (GlobalSettingsCache.Get("Purchasing", "AddBuildTime", false))
							{
								ValviVik.CribMaster.Data.Util.MarkProcessingNeededFunctions.MarkProcessingNeeded(ProcessingCodes.GenericPurchasingAction, 0, 0, 0, String.Empty);
							}
							else if (GlobalSettingsCache.Get("Purchasing", "RecalcAllBins", true))
							{
								GlobalSettingsCache.Write(SettingsSection, "UpdateBinsDate", DateTimeHelper.Now.ToString());
							}
						}
					}
					ValviVik.CribMaster.Data.EventLog.LogAnEvent("Daily Processing Completed Normally", EventLogTypes.Error, "Daily Processing", currentServerTime.Day.ToString());
					DoingDay = false;
					// Resetting Section and storing the finished day stops GetMoreAgentItems from
					// queuing daily processing again until the next day.
					Section = 0;
					GlobalSettingsCache.Write(SettingsSection, "CmServerSection", Section);
					DayFinished = currentServerTime.Day;
					GlobalSettingsCache.Write(SettingsSection, "Day", DayFinished);
					DayStarted = 0;
					timeToRetryDailyProcessing = null;
				}
				catch (Exception /*e*/)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Fills the queue for one fill tick: first daily processing, then, while fewer than
		/// AgentJobQueueMin items are pending, queued BinaryImage jobs, UpdateDir files, batch
		/// files, due scheduled reports, alert checks and bin recalculations. Finished and failed
		/// items are then pruned.
		/// </summary>
		private void GetMoreAgentItems()
		{
			if (KeepWorking)
			{
				DateTime currentServerTime = DateTimeHelper.CurrentTime;
				if (!DoingDay)
				{
					DayFinished = GlobalSettingsCache.Get(SettingsSection, "Day", 0);
					// Daily processing starts when a previous run was interrupted (Section > 0) or
					// when the begin hour is reached on a day not yet finished.
					if (Section > 0 || (currentServerTime.Hour >= hourToBegin && DayFinished != currentServerTime.Day))
					{
						DoingDay = true;
						DayStarted = currentServerTime.Day;
						// The week number is the count of whole weeks in the current ticks plus
						// one day, minus a fixed constant; a different value from WeekFinished
						// means the weekly tasks are due.
						ThisWeek = (ulong)(currentServerTime.Ticks + TimeSpan.TicksPerDay);
						ThisWeek /= (ulong)(7 * TimeSpan.TicksPerDay);
						ThisWeek -= 64596;
						if (ThisWeek != WeekFinished)
						{
							DoingWeek = true;
						}
						if (currentServerTime.Month != MonthFinished)
						{
							DoingMonth = true;
						}
						if (currentServerTime.Year != YearFinished)
						{
							DoingYear = true;
						}
						timeToRetryDailyProcessing = null; //new day
						AgentJob aj = new AgentJob(ProcessingCodes.DailyProcessing);
						AgentItem ai = new AgentItem(aj, string.Empty, 0, 0);
						ai.MyType = AgentItemType.DailyProcessing;
						// A stored Section above 1 is advanced by one, so the job that was in
						// progress when the run stopped is skipped on resume.
						if (Section > 1)
						{
							Section++; //force restart at the next job.
							ai.Description = MarkProcessingNeededFunctions.ProcessingCodeDescription(aj.Job)
								+ " - Resume at job # " + _section.ToString();
						}
						else
						{
							ai.Description = MarkProcessingNeededFunctions.ProcessingCodeDescription(aj.Job);
						}
						MyAgentItems.AddAgentItem(ai);
					}
				}

				//now check for other items - maybe we have pending items to do right now.
				if (AgentItems.PendingCount < AgentJobQueueMin)
				{
					// Overdue reports are counted from the database minus those already queued,
					// and refreshed only when the report check time has passed.
					if (currentServerTime > timeToCheckReportsAgain)
					{
						_lastOverdueReportCount = ReportSchedule.Count("NextExecuteDate IS NOT NULL AND NextExecuteDate <= {0}", DateTimeHelper.CurrentTime) -
							MyAgentItems.GetScheduledReportCount();
						if (_lastOverdueReportCount < 0)
						{
							_lastOverdueReportCount = 0;
						}
					}
					// Slots are held back for overdue reports: with a max of 500, a reserve of 100
					// and 40 overdue reports, MaxJobs is 500 - min(40, 100) = 460.
					int MaxJobs = AgentJobQueueMax - Math.Min(_lastOverdueReportCount, AgentJobQueueMinReportJobs);

					// Fetches the oldest job records, up to the free slots (MaxJobs minus items
					// pending), limited to the four source types the agent consumes.
					var binaryImages = BinaryImage.GetReadOnlyList(
						"ImageSourceType IN ({0},{1},{2},{3}) AND DateCreated < {4}",
						"DateCreated", (MaxJobs - AgentItems.PendingCount), 1,
						(int)BinaryImage.ImageSourceTypes.Parts,
						(int)BinaryImage.ImageSourceTypes.Text1,
						(int)BinaryImage.ImageSourceTypes.PurchaseOrderEDIDownload,
						(int)BinaryImage.ImageSourceTypes.NotificationRequest,
						currentServerTime
						);

					foreach (BinaryImage bi in binaryImages)
					{
						JobDispensation jd = JobDispensation.None;
						// Notification requests are queued directly with a command built from the
						// record, without reading their data here.
						if (bi.IsImageType(BinaryImage.ImageSourceTypes.NotificationRequest))
						{
							//queue one slow thread for this every single time it is requested - no need to use up all the threads on this
							AgentJob aj = new AgentJob(ProcessingCodes.UserNotification)
							{
								NumericParam = bi.BinaryImageNo,
								StringParam = bi.EmployeeID,
								Processor = ProcessAgentJob.DoRequestNotificationCommand.CreateCommand(bi, "Base")
							};
							AgentItem ai = new AgentItem(aj, String.Empty, bi.BinaryImageNo, 0)
							{
								MyType = AgentItemType.TmpJob,
								Dispensation = JobDispensation.RetryLater,
								Description = string.Format("Processing request notifications for Employee {0} (bNo {1})", bi.EmployeeID, bi.BinaryImageNo)
							};
							MyAgentItems.AddAgentItem(ai);
						}
						else
						{
							// Records with no data cannot be processed and are marked as
							// unprocessable below.
							if (bi.ImageData == null)
							{
								LogError("NULL BinaryImage record cannot be processed [BI={0},Description={1},Filename={2}]", bi.BinaryImageNo, bi.ImageDescription, bi.FileName);
								jd = JobDispensation.NotRecognized;
							}
							else
							{
								using (MemoryStream imageStream = new MemoryStream(bi.ImageData))
								{
									try
									{
										// The file name is passed on only if the file exists, the
										// record is BCH/CSV, or it is an EDI download; otherwise
										// an empty name makes XML content parse from the stream.
										if (!string.IsNullOrEmpty(bi.FileName) &&
											(File.Exists(bi.FileName) ||
											("BCH".Equals(bi.FileExt) || "CSV".Equals(bi.FileExt) || bi.FileName.EndsWith(".BCH", StringComparison.CurrentCultureIgnoreCase))) ||
											bi.IsImageType(BinaryImage.ImageSourceTypes.PurchaseOrderEDIDownload))
										{
											jd = ProcessStream(imageStream, bi.FileExt, bi.FileName, bi.BinaryImageNo);
										}
										else
										{
											jd = ProcessStream(imageStream, bi.FileExt, string.Empty, bi.BinaryImageNo);
										}
									}
									catch (Exception /*e*/)
									{
										jd = JobDispensation.NotRecognized;
									}
								}
							}
							// Unprocessable records are moved to the Null source type so the fetch
							// above does not return them again.
							if (jd == JobDispensation.NotRecognized)
							{
								LogInfo("CmAgent Job could not be processed - BINo = {0}, {1}, {2}, {3}",
									bi.BinaryImageNo, bi.EmployeeID, bi.FileExt, bi.DateCreated.ToString());
								SQLCommandParams.Execute("Update BinaryImage Set ImageSourceType = {0} WHERE BinaryImageNo = {1}",
									(int)BinaryImage.ImageSourceTypes.Null, bi.BinaryImageNo);
							}
						}
					}

					//only check update dir if we have room
					foreach (string a in new string[] { "*.*" })
					{
						if (KeepWorking && AgentItems.PendingCount < MaxJobs)
						{
							string[] files;
							try
							{
								// Directory problems are raised as an AgentException with email
								// notification.
								files = Directory.GetFiles(UpdateDir, a);
								List<FileInfo> toSort = new List<FileInfo>();
								foreach (string fil in files)
								{
									toSort.Add(new FileInfo(Path.Combine(UpdateDir, fil)));
								}
								// Files are processed oldest first by creation time.
								files = toSort.OrderBy(x => x.CreationTime).Select(x => x.FullName).ToArray();
							}
							catch (Exception e)
							{
								throw new AgentException(EventLogTypes.Error, true, "Update Dir Problem", UpdateDir, UpdateDir + " - " + e.Message, e);
							}

							foreach (string f in files)
							{
								//check length
								long length = 0;
								using (FileStream fsInput2 = System.IO.File.OpenRead(f))
								{
									length = fsInput2.Length;
									fsInput2.Close();
								}
								// Empty files are deleted and logged instead of queued.
								if (length == 0)
								{
									File.Delete(f);
									ValviVik.CribMaster.Data.EventLog.LogAnEvent("Zero length file removed from update directory", EventLogTypes.Information, "File Delete", Path.GetFileName(f));
								}
								else
								{
									// Queuing stops as soon as the queue reaches MaxJobs or the
									// agent is stopped; the remaining files wait for a later tick.
									if (!KeepWorking || AgentItems.PendingCount >= MaxJobs) { break; }

									string ext = Path.GetExtension(f).ToUpperInvariant();
									switch (ext)
									{
										case ".TMP":
											AgentJob aj = new AgentJob(ProcessingCodes.UpdateDirAgent);
											aj.StringParam = f;
											MyAgentItems.AddAgentItem(new AgentItem(aj, f, 0, 0));
											break;
										// CSV files are moved to TempDir before the import job is
										// queued; a failed move leaves the file for a later tick.
										case ".CSV":
											//move this file to the temp directory and then
											//start the import process...
											string output = Path.Combine(TempDir, Path.GetFileName(f));
											try
											{
												File.Delete(output);
											}
											catch (Exception /*e*/)
											{
												//ignore
											}
											try
											{
												File.Move(f, output);
												AgentJob ajc = new AgentJob(ProcessingCodes.ImportFile);
												ajc.StringParam = output;
												MyAgentItems.AddAgentItem(new AgentItem(ajc, output, 0, 0));
											}
											catch (Exception /*e*/)
											{
												//ignore
											}
											break;
										case ".CXML":
										case ".XML":
											{
												AgentJob ajc = new AgentJob(ProcessingCodes.ProcessXMLRequest);
												ajc.StringParam = f;
												MyAgentItems.AddAgentItem(new AgentItem(ajc, f, 0, 0));
												break;
											}
										case ".BCH":
											{
												bool fileIsValid = false;
												// With SecondsToDelayBCHFiles set to 30, a BCH file
												// is queued only once its creation time is more than
												// 30 seconds old.
												int bchFileDelaySeconds = GlobalSettingsCache.Get("Options", "SecondsToDelayBCHFiles", 0);
												if (bchFileDelaySeconds > 0)
												{
													DateTime fileOldEnough = System.IO.File.GetCreationTime(f);
													DateTime oldestFileAllowed = DateTimeHelper.CurrentTime.AddSeconds(-bchFileDelaySeconds);
													if (fileOldEnough < oldestFileAllowed)
													{
														fileIsValid = true;
													}
												}
												else
												{
													fileIsValid = true;
												}

												if (fileIsValid)
												{
													AgentJob ajb = new AgentJob(ProcessingCodes.ProcessBarCodes);
													ajb.StringParam = f;
													MyAgentItems.AddAgentItem(new AgentItem(ajb, f, 0, 0));
												}
												break;
											}
										case ".SQL":
											{
												AgentJob ajb = new AgentJob(ProcessingCodes.RunSQL);
												ajb.StringParam = f;
												MyAgentItems.AddAgentItem(new AgentItem(ajb, f, 0, 0));
												break;
											}
										case ".REX":
											{
												AgentJob ajb = new AgentJob(ProcessingCodes.PrintREX);
												ajb.StringParam = f;
												MyAgentItems.AddAgentItem(new AgentItem(ajb, f, 0, 0));
												break;
											}
										case ".FCH":
											{
												AgentJob ajb = new AgentJob(ProcessingCodes.PrintFCH);
												ajb.StringParam = f;
												MyAgentItems.AddAgentItem(new AgentItem(ajb, f, 0, 0));
												break;
											}
										case ".SEND":
											{
												AgentJob ajb = new AgentJob(ProcessingCodes.SendEMail);
												ajb.StringParam = f;
												MyAgentItems.AddAgentItem(new AgentItem(ajb, f, 0, 0));
												break;
											}
										// Unknown extensions are moved to ErrorDir.
										default:
											MoveToErrorDir(f);
											break;
									}
								}
							}
						}
					}

					//check windows dir for executables to run.
					foreach (string a in new string[] { "*.BAT" })
					{
						if (KeepWorking && AgentItems.PendingCount < MaxJobs)
						{
							string[] files = Directory.GetFiles(UpdateDir, a);
							foreach (string f in files)
							{
								if (KeepWorking)
								{
									//move to temp directory so it doesn't get picked up by another agent
									string output = Path.Combine(TempDir, Path.GetFileName(f));
									try
									{
										File.Delete(output);
									}
									catch (Exception /*e*/)
									{
										//ignore
									}
									// Batch files are moved to TempDir, then run through the shell
									// with no window; Process_Exited deletes the moved copy when
									// the process ends.
									File.Move(f, output);
									Process p = new Process();
									p.StartInfo.FileName = output;
									p.StartInfo.UseShellExecute = true;
									p.StartInfo.CreateNoWindow = true;
									p.StartInfo.ErrorDialog = false;
									p.EnableRaisingEvents = true;
									p.Exited += Process_Exited;
									p.Start();
								}
							}
						}
					}


					// Scheduled reports are checked at most every three minutes and only while the
					// queue is below its max.
					if (KeepWorking && AgentItems.PendingCount < AgentJobQueueMax && currentServerTime > timeToCheckReportsAgain)
					{
						// Free slots are further capped by the report limit: with 500 max, 120
						// pending, a report limit of 200 and 150 reports queued, min(380, 50) = 50
						// reports are fetched.
						int maxReportItems = AgentJobQueueMax - AgentItems.PendingCount;
						if (AgentJobQueueMaxReportJobs > 0)
						{
							maxReportItems = Math.Min(maxReportItems, 
								AgentJobQueueMaxReportJobs - MyAgentItems.GetScheduledReportCount());
						}
						if (maxReportItems > 0)
						{
							foreach (ReportSchedule rs in ReportSchedule.GetReadOnlyList("NextExecuteDate IS NOT NULL AND NextExecuteDate <= {0}","NextExecuteDate", maxReportItems, 1, DateTimeHelper.CurrentTime))
							{
								if (!KeepWorking) { break; }
								AgentItem ai = new AgentItem(new AgentJob(ProcessingCodes.ScheduledReportProcess) 
								{ StringParam = rs.ReportDescription, StringParam2 = rs.EmailAddress }, string.Empty, 0, rs.ReportScheduleNo);
								ai.ReportScheduleNo = rs.ReportScheduleNo;
								ai.Description = rs.ReportDescription;
								ai.MyType = AgentItemType.ScheduledReport;
								ai.TheReportSchedule = rs;
								MyAgentItems.AddAgentItem(ai);
							}
							// The next report check is scheduled only when there was room to
							// fetch; otherwise reports are checked again on the next tick.
							timeToCheckReportsAgain = DateTimeHelper.CurrentTime.AddMinutes(3);
						}
					}

					//now check for downed machines
					int downMachineInterval = GlobalSettingsCache.Get("Advanced", "SendDownMachineAlerts", 0);
					// Each alert check is off when its interval setting is 0; the down-machine
					// interval is in seconds, the low point and lock intervals in minutes.
					if (KeepWorking && downMachineInterval > 0 && currentServerTime > timeToCheckDownMachinesAgain)
					{
						AgentItem ai = new AgentItem(new AgentJob(ProcessingCodes.DownMachineProcessing), string.Empty, 0, 0);
						ai.Dispensation = JobDispensation.ScheduledRun;
						MyAgentItems.AddAgentItem(ai);
						timeToCheckDownMachinesAgain = DateTimeHelper.CurrentTime.AddSeconds(downMachineInterval);
					}
					//now check for lprs & raw lp changes
					int lprInterval = GlobalSettingsCache.Get("Advanced", "LPRAlertInterval", 0);
					if (KeepWorking && lprInterval > 0 && currentServerTime > timeToCheckLPRsAgain)
					{
						AgentItem ai = new AgentItem(new AgentJob(ProcessingCodes.LowPointReached), string.Empty, 0, 0);
						ai.Dispensation = JobDispensation.ScheduledRun;
						MyAgentItems.AddAgentItem(ai);
						timeToCheckLPRsAgain = DateTimeHelper.CurrentTime.AddMinutes(lprInterval);
					}
					//now check for deleted CM pending reservations and PO Detail items
					int cmLocksInterval = GlobalSettingsCache.Get("Options", "CMLockAlertInterval", 0);
					if (KeepWorking && cmLocksInterval > 0 && currentServerTime > timeToCheckCMLocksAgain)
					{
						AgentItem ai = new AgentItem(new AgentJob(ProcessingCodes.CMLockAlert), string.Empty, 0, 0);
						ai.Dispensation = JobDispensation.ScheduledRun;
						MyAgentItems.AddAgentItem(ai);
						timeToCheckCMLocksAgain = DateTimeHelper.CurrentTime.AddMinutes(cmLocksInterval);
					}

					//Check For Binstats to Calc
					if (KeepWorking && AgentItems.PendingCount < AgentJobQueueMax && currentServerTime > timeToCheckBinsToCalcAgain)
					{
						// The bin filter gets up to two OR parts: bins never recalculated or
						// issued since their last recalculation (issues older than ten minutes),
						// and, during a recalc of all bins, bins recalculated before
						// UpdateBinsDate.
						SQLFilterBuilder sb = new SQLFilterBuilder();
						if (AutoRecalculateBins)
						{
							// update to max of 10 mins ago
							sb.AppendFormat("DATELASTRECALCULATED IS NULL OR (DATELASTRECALCULATED < DATELASTISSUE AND DATELASTISSUE<{0})", currentServerTime.AddMinutes(-10));
						}
						string updateBinDate = GlobalSettingsCache.Get(SettingsSection, "UpdateBinsDate", string.Empty);
						try
						{
							if (!string.IsNullOrEmpty(updateBinDate))
							{
								sb.AppendWhereSQL("OR", "DATELASTRECALCULATED < {0}", Convert.ToDateTime(updateBinDate));
							}
							// recalcInitiated makes the start event log only once per recalc-all
							// request and is reset when the request is cleared.
							if (!string.IsNullOrEmpty(updateBinDate) && !recalcInitiated)
							{
								ValviVik.CribMaster.Data.EventLog.LogAnEvent(ValviVik.CribMaster.BOL.Properties.Resources.IDS_RECALCALLBINSSTARTED, EventLogTypes.Error, "RecalcAllBins");
								recalcInitiated = true;
							}
							if (string.IsNullOrEmpty(updateBinDate) && recalcInitiated)
							{
								recalcInitiated = false;
							}

							if (!sb.IsEmpty)
							{
								int Top = AgentJobQueueMax - AgentItems.PendingCount;

								//keep queue from falling to low, we want a pre-emptive queue here to keep things moving evenly
								if (Top < 300)
								{
									// At least 300 rows are fetched even when the queue is near
									// full, to keep a supply of recalculation work.
									Top = 300;
								}

								//try to limit the inefficent fetching to the best we can by fetching by Cribbin.
								WORMapperBusinessListBase<STATION>.Criteria critFetchNeeds = new WORMapperBusinessListBase<STATION>.Criteria(sb.GetFilterString(), "CRIBBIN", Top, 1, true);
								// Only the CRIBBIN column is fetched, ordered by CRIBBIN, using
								// the filter's parameters.
								critFetchNeeds.Parameters = sb.Parameters;
								DataTable dtFetchNeeds = Csla.WORMapper.QueryCommandDataSetFields.Execute(critFetchNeeds, new string[] { "CRIBBIN" });
								// An empty result during a recalc of all bins means every bin is
								// done, so the request is cleared and completion logged.
								if (dtFetchNeeds.Rows.Count == 0)
								{
									if (!string.IsNullOrEmpty(updateBinDate))
									{
										GlobalSettingsCache.Write(SettingsSection, "UpdateBinsDate", string.Empty);
										ValviVik.CribMaster.Data.EventLog.LogAnEvent("Recalc All Bins Completed", EventLogTypes.Error, "RecalcAllBins");
										recalcInitiated = false;
									}
								}
								else
								{
									// Every recalculation job carries this same fixed numeric
									// parameter.
									int? cribNo = (int)(104 * 1024);

									foreach (DataRow r in dtFetchNeeds.Rows)
									{
										AgentJob ajr = new AgentJob(ProcessingCodes.RecalculateMRP);
										ajr.NumericParam = cribNo;
										// The crib bin becomes StringParam, which
										// ReleaseAgentItems uses to keep two jobs for the same key
										// from running at once.
										ajr.StringParam = (string)r[0];
										MyAgentItems.AddAgentItem(new AgentItem(ajr, string.Empty, 0, 0));
									}
								}

							}
						}
						catch (Exception e)
						{
							LogDebug("Bad Next Try Update Bins {0} - {1}", sb.ToString(), e.Message);
						}
						finally
						{
							// Bin checks repeat every three minutes whether or not the query
							// succeeded.
							timeToCheckBinsToCalcAgain = DateTimeHelper.CurrentTime.AddMinutes(3);
						}
					}
				}
				// Runs on every pass that gets this far, even when the queue was too full to
				// gather work.
				RemoveFinishedItems();
			}
		}

		/// <summary>
		/// Removes finished and failed items from the queue. A failed daily processing item is
		/// never removed: once its retry time has passed it is put back to PendingAssignment so
		/// PerformDailyCheck runs again from the saved Section.
		/// </summary>
		private static void RemoveFinishedItems()
		{
			StringCollection scFinished = new StringCollection();
			foreach (AgentItem ai in AgentItems.ItemsPendingProcessing.Values)
			{
				if (ai.MyType == AgentItemType.DailyProcessing && ai.ItemState == AgentItemState.Error)
				{
					//special handling for daily processing - allow retry if it Failed.
					if (timeToRetryDailyProcessing.HasValue && timeToRetryDailyProcessing < DateTimeHelper.Now)
					{
						ai.ItemState = AgentItemState.PendingAssignment;
					}
				}
				else if (ai.ItemState == AgentItemState.Finished || ai.ItemState == AgentItemState.Error)
				{
					scFinished.Add(ai.ID);
				}
			}
			//we do this separate from the above code because we want the enumerator to be closed and disposed so we 
			//can remove items from the queue.
			lock (ProtectItemsPending)
			{
				// Removal is a separate pass under ProtectItemsPending because the dictionary
				// cannot change while it is being enumerated.
				foreach (string ks in scFinished)
				{
					AgentItems.ItemsPendingProcessing.Remove(ks);
				}
			}
		}

		/// <summary>
		/// Deletes the batch file copy from TempDir once its process has exited.
		/// </summary>
		private void Process_Exited(object sender, EventArgs e)
		{
			File.Delete(((Process)sender).StartInfo.FileName);
		}

		/// <summary>
		/// Requests one status log line; the 500 ms pause gives the assigning timer (500 ms by
		/// default) a chance to log it.
		/// </summary>
		public static void LogStatus()
		{
			_logStatus = true;
			System.Threading.Thread.Sleep(500);
		}

		/// <summary>
		/// Counts queued items and starts pending ones under ProtectItemsPending. A daily
		/// processing item in any state other than pending blocks all starts; a pending one starts
		/// only once nothing else runs. Otherwise pending items start in Counter order, limited by
		/// AgentConcurrentJobsRunning, by AgentConcurrentReportJobsRunning for report types, and by
		/// key so two jobs sharing a crib bin, import or AutoPurchase key never run together.
		/// </summary>
		private void ReleaseAgentItems()
		{
			itemsPendingAssignment = 0;
			itemsRunning = 0;
			reportsRunning = 0;
			reportsRunningList = string.Empty;
			dailyItemPending = null;
			DateTime now = DateTimeHelper.Now;
			DateTime oneHourAgo = now.AddHours(-1);
			// Report processes started before this cutoff are killed below; with the 90-minute
			// default that is anything started over 90 minutes ago.
			DateTime nReportTimeout = DateTimeHelper.Now.AddMinutes(-AgentMinutesUntilReportTimeout);

			List<AgentItem> orderedPending = new List<AgentItem>();

			StringCollection scCribs = new StringCollection();

			lock (ProtectItemsPending)
			{
				bool longRunningItems = false;
				bool reportToKill = false;
				foreach (AgentItem ai in AgentItems.ItemsPendingProcessing.Values)
				{
					if (ai.MyType == AgentItemType.DailyProcessing)
					{
						// A pending daily item is only remembered here; whether it starts is
						// decided after all items are counted.
						if (ai.ItemState == AgentItemState.PendingAssignment)
						{
							//remember this
							dailyItemPending = ai;
							continue;
						}
						#region Log Daily Processing Queue Status
						if (Agent._logStatus)
						{
							Agent._logStatus = false;
							if (ai.ItemState == AgentItemState.Started)
							{
								Agent.LogInfo("Build {0} - Daily Processing started at {1}", Assembly.GetExecutingAssembly().GetName().Version.ToString(), ai.TimeStarted);
							}
							else if (ai.ItemState == AgentItemState.Finished)
							{
								Agent.LogInfo("Daily Processing Finished at {0}", ai.TimeFinished);
							}
							else if (ai.ItemState == AgentItemState.Error)
							{
								Agent.LogInfo("Daily Processing Error {0}", ai.Note);
							}
						}
						#endregion Log Daily Processing Queue Status
						// A daily item that is started, finished or in error ends the pass, so no
						// other job starts until RemoveFinishedItems clears or requeues it.
						return; //daily processing is busy - nothing else gets started
					}
					else
					{
						if (ai.ItemState == AgentItemState.PendingAssignment)
						{
							// Pending items are collected and sorted later so the oldest start
							// first.
							itemsPendingAssignment++;
							orderedPending.Add(ai);
						}
						else if (ai.ItemState == AgentItemState.Started)
						{
							itemsRunning++;
							// Items running over an hour trigger the long-running job log, at most
							// once an hour.
							if (ai.TimeStarted < oneHourAgo)
							{
								longRunningItems = true;
							}
							// Only items with an external process are checked for timeout and
							// memory.
							if (ai.MyProcess != null)
							{
								if (ai.TimeStarted < nReportTimeout)
								{
									reportToKill = true;
								}
								else if (now > timeToCheckProcessMemory && Agent.AgentMaxReportJobMemoryMB > 0)
								{
									try
									{
										// Refresh is needed so PrivateMemorySize64 reflects the
										// current value; the 500 MB default means a limit of
										// 524,288,000 bytes.
										ai.MyProcess.Refresh();
										//printagent memory check
										if (!ai.MyProcess.HasExited && ai.MyProcess.PrivateMemorySize64 > Agent.AgentMaxReportJobMemoryMB * 1024 * 1024)
										{
											Agent.LogInfo("{0} [#{1}] - Killed after excessive memory consumption detected [{2} MB]",
												ai.Description,
												ai.MyProcess.Id,
												ai.MyProcess.PrivateMemorySize64 / (1024 * 1024));
											ai.MyProcess.Kill();
											ai.ItemState = AgentItemState.Error;
											ai.DispenseWithJobSource();
											continue;
										}
									}
									catch (Exception e)
									{
										Agent.LogException("Exception occurred checking memory consumption for process {0}", ai.MyProcess.Id);
										Agent.LogException(e);
									}
								}
							}
							// Scheduled reports and print-type jobs count toward the report limit;
							// scheduled report numbers are also listed for the status line, such
							// as " - 12,15".
							if (ai.MyType == AgentItemType.ScheduledReport)
							{
								reportsRunning++;
								if (reportsRunning == 1)
								{
									reportsRunningList = " - ";
								}
								else
								{
									reportsRunningList += ",";
								}
								reportsRunningList += ai.ReportScheduleNo;
							}
							else
							{
								if (ai.MyJob.Job == ProcessingCodes.RngPrintOutput ||
									ai.MyJob.Job == ProcessingCodes.APrintOutput ||
									ai.MyJob.Job == ProcessingCodes.Print ||
									ai.MyJob.Job == ProcessingCodes.EdiMonthlyFileExport ||
									ai.MyJob.Job == ProcessingCodes.ReportOutput ||
									ai.MyJob.Job == ProcessingCodes.ScheduledReportProcess)
								{
									//these can run concurrently
									reportsRunning++;
								}
							}
							// Running jobs register their key: "AutoPurchase", "Import File" for
							// imports and parts updates, or their StringParam.
							if (ai.MyJob.Job == ProcessingCodes.AutoPurchase)
							{
								scCribs.Add("AutoPurchase");
							}
							else if (ai.MyJob.Job == ProcessingCodes.ImportFile ||
								ai.MyJob.Job == ProcessingCodes.UpdateTcsPartsDatabase)
							{
								scCribs.Add("Import File");
							}
							else if (!string.IsNullOrEmpty(ai.MyJob.StringParam))
							{
								scCribs.Add(ai.MyJob.StringParam);
							}
						}
					}
				} //foreach

				// The memory sampling time moves forward only after a pass in which sampling was
				// due.
				if (now > timeToCheckProcessMemory && Agent.AgentMaxReportJobMemoryMB > 0)
				{
					timeToCheckProcessMemory = now.AddSeconds(30);
				}

				if (longRunningItems && DateTimeHelper.Now > timeForMoreDiags)
				{
					timeForMoreDiags = DateTimeHelper.Now.AddHours(1);
					//log every job that has been running for more than an hour
					foreach (AgentItem ai in AgentItems.ItemsPendingProcessing.Values)
					{
						if (ai.ItemState == AgentItemState.Started)
						{
							if (ai.TimeStarted < oneHourAgo)
							{
								LogInfo("Long running job - {0} {1} - started {2} - {3} - {4}", ai.ID, ai.Description, ai.TimeStarted, ai.ItemState, ai.Note);
							}
						}
					}
				}
				// Timed-out report processes are killed in a second loop, logged and written to
				// the event log, then marked as errors so their source is dispensed with.
				if (reportToKill)
				{
					foreach (AgentItem ai in AgentItems.ItemsPendingProcessing.Values)
					{
						if (ai.MyProcess != null)
						{
							if (ai.TimeStarted < nReportTimeout)
							{
								TimeSpan ts = (DateTimeHelper.Now - ai.TimeStarted).Value;
								LogInfo("{0} [#{1}] - Killed after working {2:0} minutes without completion", ai.Description, ai.MyProcess.Id, ts.TotalMinutes);
								ValviVik.CribMaster.Data.EventLog.LogAnEvent("{0} - Killed after working {1:0} minutes without completion", EventLogTypes.Error, "BiNo", ai.ID, ai.Description, ts.TotalMinutes);
								ai.MyProcess.Kill();
								ai.ItemState = AgentItemState.Error;
								ai.DispenseWithJobSource();
							}
						}
					}
				}
				// The daily item waits while anything else is running and starts only once the
				// queue has drained.
				if (dailyItemPending != null && dailyItemPending.ItemState == AgentItemState.PendingAssignment)
				{
					if (itemsRunning > 0)
					{
						#region Log Device Queue Status
						if (Agent._logStatus)
						{
							Agent._logStatus = false;
							//just got to log in the perspective that this is the only thing running and something may be hung.
							AgentItem hangs = null;
							foreach (AgentItem ai in AgentItems.ItemsPendingProcessing.Values)
							{
								if (ai.ItemState == AgentItemState.Started)
								{
									hangs = ai;
									break;
								}
							}
							if (hangs != null)
							{
								LogInfo("Daily Processing is waiting on Job to finish {0}-{1}", hangs.ToString(), hangs.Description);
							}
							else
							{
								LogInfo("Daily Processing is waiting on Job to finish");
							}
						}
						#endregion Log Device Queue Status
					}
					else
					{
						#region Log Device Queue Status
						if (Agent._logStatus)
						{
							Agent._logStatus = false;
							Agent.LogInfo("Build {0} - Starting Daily Processing", Assembly.GetExecutingAssembly().GetName().Version.ToString());
						}
						#endregion Log Device Queue Status
						MyAgentItems.StartItem(dailyItemPending);
					}
				}
				else
				{
					#region Log Device Queue Status
					if (Agent._logStatus)
					{
						Agent._logStatus = false;
						Agent.LogInfo("Build {0} - Jobs Pending {1} - Running {2} - Reports Running {3}{4}",
							Assembly.GetExecutingAssembly().GetName().Version.ToString(),
							itemsPendingAssignment, itemsRunning, reportsRunning, reportsRunningList);
					}
					#endregion Log Device Queue Status

					// Lower Counter values come first.
					orderedPending.Sort(CompareAgentItemsByCounter);
					foreach (AgentItem ai in orderedPending)
					{
						// Stops once the overall running limit is reached, counting items started
						// in this pass.
						if (itemsRunning >= AgentConcurrentJobsRunning)
						{
							break;
						}
						if (ai.ItemState == AgentItemState.PendingAssignment)
						{
							if (ai.MyType == AgentItemType.ScheduledReport ||
								ai.MyJob.Job == ProcessingCodes.Print ||
								ai.MyJob.Job == ProcessingCodes.APrintOutput ||
								ai.MyJob.Job == ProcessingCodes.RngPrintOutput ||
								ai.MyJob.Job == ProcessingCodes.EdiMonthlyFileExport)
							{
								// Report-type items that exceed the report limit are skipped, not
								// stopped on, so later non-report items can still start.
								if (reportsRunning < AgentConcurrentReportJobsRunning)
								{
									MyAgentItems.StartItem(ai);
									reportsRunning++;
									itemsRunning++;
								}
							}
							else if (!scCribs.Contains(ai.MyJob.StringParam))
							{
								// An item whose key is already running waits for a later pass.
								if (ai.MyJob.Job == ProcessingCodes.AutoPurchase && scCribs.Contains("AutoPurchase"))
								{
									//do nothing
								}
								else if ((ai.MyJob.Job == ProcessingCodes.ImportFile || ai.MyJob.Job == ProcessingCodes.UpdateTcsPartsDatabase) && scCribs.Contains("Import File"))
								{
									//do nothing
								}
								else
								{
									MyAgentItems.StartItem(ai);
									itemsRunning++;
									if (ai.MyJob.Job == ProcessingCodes.AutoPurchase)
									{
										scCribs.Add("AutoPurchase");
									}
									else if (ai.MyJob.Job == ProcessingCodes.ImportFile ||
										ai.MyJob.Job == ProcessingCodes.UpdateTcsPartsDatabase)
									{
										scCribs.Add("Import File");
									}
									else if (!string.IsNullOrEmpty(ai.MyJob.StringParam))
									{
										scCribs.Add(ai.MyJob.StringParam);
									}
								}
							}
						}
					}
					// When nothing is running or keyed, finished items are pruned now; Monitor
					// locks are re-entrant, so the nested lock in RemoveFinishedItems does not
					// block this thread.
					if (scCribs.Count == 0 && AgentItems.ItemsPendingProcessing.Count > 0)
					{
						Agent.RemoveFinishedItems();
					}
				}
			}
		}
	}
}
