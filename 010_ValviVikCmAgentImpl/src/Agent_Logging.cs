/*
 * Wraps log4net for the agent: a lazily created logger, level-checked helpers that serialise
 * writes by locking the logger and echo info and warnings to the console when interactive, and
 * lookups of file and memory appenders. HandleExceptionAndDoNotThrow is the shared last-resort
 * handler for timer callbacks; it rolls back an open transaction, logs, writes the event log and
 * optionally sends email without ever throwing. Two small helpers sit beside it: the queue
 * ordering comparison used by ReleaseAgentItems, and a retention-date calculation from a months
 * setting.
 */
using System;
using System.Collections.Generic;
using log4net;
using log4net.Appender;
using log4net.Repository;
using log4net.Repository.Hierarchy;
using log4net.Core;
using System.Reflection;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CmAgentImpl
{
	public partial class Agent
	{
		/// <summary>
		/// The first access runs SingletonLogger's static constructor, which configures log4net
		/// before the logger is used.
		/// </summary>
		internal static ILog Logger
		{
			get
			{
				return SingletonLogger._logger;
			}
		}

		// Inner class used to manage a singleton log4net Logger
		private class SingletonLogger
		{
			internal static readonly ILog _logger;

			/// <summary>
			/// Runs once, on first use of Logger, registering the process ID for log4net and
			/// loading its XML configuration.
			/// </summary>
			static SingletonLogger()
			{
				_logger = LogManager.GetLogger(typeof(Agent));
				ConfigureLogging();
			}
		}

		public static void ConfigureLogging()
		{
			Cfg.RegisterLog4NetProcessID();
			log4net.Config.XmlConfigurator.Configure();
		}

		/// <summary>
		/// Logs the exception with its type name and stack, then one indented line for each nested
		/// inner exception message.
		/// </summary>
		public static void LogException(Exception e)
		{
			if (Logger.IsErrorEnabled)
			{
				// Locking the logger keeps lines from concurrent callers together, so multi-line
				// entries are not interleaved.
				lock (Logger)
				{
					Logger.Error(string.Format("{0} Exception: {1}", e.GetType().Name, e.Message), e);
					Exception inEx = e.InnerException;
					while (inEx != null)
					{
						Logger.Error("    " + inEx.Message);
						inEx = inEx.InnerException;
					}
				}
			}
		}

		public static void LogException(string format, params object[] args)
		{
			if (Logger.IsErrorEnabled)
			{
				lock (Logger)
				{
					Logger.ErrorFormat(format, args);
				}
			}
		}

		public static void LogInfo(string format, params object[] args)
		{
			if (Logger.IsInfoEnabled)
			{
				lock (Logger)
				{
					// Interactive runs also print to the console, using the same format and
					// arguments.
					if (System.Environment.UserInteractive)
					{
						Console.WriteLine(format, args);
					}
					Logger.InfoFormat(format, args);
				}
			}
		}

		public static void LogWarning(string format, params object[] args)
		{
			if (Logger.IsWarnEnabled)
			{
				lock (Logger)
				{
					if (System.Environment.UserInteractive)
					{
						Console.WriteLine(format, args);
					}
					Logger.WarnFormat(format, args);
				}
			}
		}

		/// <summary>
		/// Returns the file of the first rolling file appender on the root logger that has a static
		/// file name, or "" when there is none.
		/// </summary>
		public static string GetLogFileName()
		{
			Hierarchy hierarchy = LogManager.GetRepository() as Hierarchy;
			if (hierarchy != null)
			{
				foreach (IAppender appender in hierarchy.Root.Appenders)
				{
					if (appender is RollingFileAppender)
					{
						RollingFileAppender rAppender = (RollingFileAppender)appender;
						if (rAppender.StaticLogFileName)
						{
							return rAppender.File;
						}
					}
				}
			}
			return "";
		}

		/// <summary>
		/// Same search as GetLogFileName, returning every matching file instead of the first.
		/// </summary>
		public static List<string> GetLogFileNames()
		{
			List<string> retVal = new List<string>();
			Hierarchy hierarchy = LogManager.GetRepository() as Hierarchy;
			if (hierarchy != null)
			{
				foreach (IAppender appender in hierarchy.Root.Appenders)
				{
					if (appender is RollingFileAppender)
					{
						RollingFileAppender rAppender = (RollingFileAppender)appender;
						if (rAppender.StaticLogFileName)
						{
							retVal.Add(rAppender.File);
						}
					}
				}
			}
			return retVal;
		}

		public static void LogDebug(string format, params object[] args)
		{
			if (Logger.IsDebugEnabled)
			{
				lock (Logger)
				{
					Logger.DebugFormat(format, args);
				}
			}
		}

		public static void LogError(string format, params object[] args)
		{
			if (Logger.IsErrorEnabled)
			{
				lock (Logger)
				{
					Logger.ErrorFormat(format, args);
				}
			}
		}

		/// <summary>
		/// Returns the buffered events of the ExceptionMemoryAppender attached to this logger, or
		/// null when no such appender is attached.
		/// </summary>
		public static LoggingEvent[] GetLoggerEvents()
		{
			log4net.Core.IAppenderAttachable aatEx = Logger.Logger as log4net.Core.IAppenderAttachable;
			if (aatEx != null)
			{
				MemoryAppender appenderEx = aatEx.GetAppender("ExceptionMemoryAppender") as MemoryAppender;
				if (aatEx != null && appenderEx != null)
				{
					return appenderEx.GetEvents();
				}
			}
			return null;
		}
		#region Friendly Name Logging

		/// <summary>
		/// Ascending by Counter, so ReleaseAgentItems starts items with lower counters first.
		/// </summary>
		private static int CompareAgentItemsByCounter(AgentItem a1, AgentItem a2)
		{
			if (a1.Counter < a2.Counter)
			{
				return -1;
			}
			if (a2.Counter < a1.Counter)
			{
				return 1;
			}
			return 0;
		}
		#endregion Friendly Name Logging

		/// <summary>
		/// Never throws: any failure while reporting is logged as "Trouble reporting trouble" and
		/// swallowed.
		/// </summary>
		public static void HandleExceptionAndDoNotThrow(Exception ex)
		{
			try
			{
				// The ping refreshes DatabaseIsGoodToGo, which decides below whether the event log
				// can be written.
				DatabaseIsGoodToGo = ServerPingCommand.Ping(true);
				EventLogTypes error = EventLogTypes.Warning;
				string action = "Unknown Problem";
				string k = string.Empty;
				bool sendEmail = true;
				try
				{
					// An open transaction on the event log's database is rolled back so the event
					// written below is not lost with it.
					if (Csla.ApplicationContext.LogicalExecutionLocation == Csla.ApplicationContext.LogicalExecutionLocations.Server)
					{
						Csla.WORMapper.TransactionContext tc = Csla.WORMapper.TransactionContext.GetTransactionContext(EventLog.DatabaseKey);
						if (tc.TransactionInProgress)
						{
							tc.Rollback();
						}
					}
				}
				catch (Exception /*etc*/)
				{
				}

				//drill in the exception till we find a cm exception, or find none at all.
				Exception inE = ex;
				Exception innerRelevantException = ex;

				// Searches the inner exception chain for the first AgentException; its severity,
				// action, key and email flag replace the defaults. Without one, the innermost
				// exception is logged.
				while (inE != null && !(inE is AgentException))
				{
					inE = inE.InnerException;
					if (inE != null)
					{
						innerRelevantException = inE;
					}
				}
				if (inE is AgentException)
				{
					error = ((AgentException)inE).Severity;
					action = ((AgentException)inE).Action;
					k = ((AgentException)inE).Key;
					sendEmail = ((AgentException)inE).SendEMailNotification;
					LogException("{0} - {1} - {2}", action, k, inE.Message);
					Exception bex = ValviVik.CribMaster.Util.ExceptionHelper.GetInnermostException(inE);
					if (bex != null && bex != inE)
					{
						Logger.Debug("Innermost exception", bex);
					}
				}
				else
				{
					LogException(innerRelevantException);
				}
				if (DatabaseIsGoodToGo)
				{
					ValviVik.CribMaster.Data.EventLog.LogAnEvent(innerRelevantException.Message, error, action, k);
				}
				// Mail is sent only for Error severity with notification on and an
				// EMailNotifications address set; other exceptions default to Warning and send no
				// mail.
				if ((error == EventLogTypes.Error) & sendEmail)
				{
					string mailAddress = Agent.AgentEMailNotifications;
					if (!string.IsNullOrEmpty(mailAddress))
					{
						TransportManager tm = TransportManager.Create(TransportScheme.EMAIL);
						tm.ParseRawAddress(mailAddress);
						tm.EMailRecipientName = string.Empty;
						tm.EMailMessage = ex.Message;
						tm.EMailSubject = "CmAgent Notification: " + Agent.DatabaseNotificationID + " - " + action + " - " + k;
						tm.Send();
					}
				}
			}
			catch (Exception excptn)
			{
				try
				{
					LogException("Trouble reporting trouble - " + excptn.Message);
				}
				catch (Exception /*e*/)
				{
					//just to be safe
				}
			}
		}

		/// <summary>
		/// Returns a cutoff of today minus the setting's months minus one day: 12 gives one year
		/// and a day ago. The setting is raised to nMin first; a result of 0 or less returns
		/// DateTime.MinValue.
		/// </summary>
		internal static DateTime GetRetentionDateFromMonths(string section, string key, int nDefault, int nMin)
		{
			int nMonths = GlobalSettingsCache.Get(section, key, nDefault);
			if (nMonths < nMin) { nMonths = nMin; }
			if (nMonths > 0)
			{
				DateTime ReferenceDate = DateTimeHelper.CurrentDate;
				ReferenceDate = ReferenceDate.AddMonths(-nMonths);
				return ReferenceDate.AddDays(-1);
			}
			return DateTime.MinValue;
		}
	}
}
