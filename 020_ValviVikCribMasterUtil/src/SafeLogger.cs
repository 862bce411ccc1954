/*
 * Wraps a log4net logger so each call first checks whether its level is enabled, skipping
 * formatting when it is not, and then writes while holding a lock on the logger object. Calls
 * through one SafeLogger are therefore serialized. The Is...Enabled properties let callers avoid
 * building costly arguments.
 */
using System;
using log4net;

namespace ValviVik.CribMaster.Util
{
    public class SafeLogger
    {
        //ILog object on which we call methods
        private ILog _logger;

        /// <summary>
        /// The name or type selects the log4net logger, and with it the configured levels and
        /// appenders.
        /// </summary>
        public SafeLogger(string name)
        {
            _logger = LogManager.GetLogger(name);
        }
        
        public SafeLogger(Type type)
        {
            _logger = LogManager.GetLogger(type);
        }
        
        private ILog Logger
        {
            get { return _logger; }
        }

        /// <summary>
        /// format and args follow string.Format rules, applied by DebugFormat; the other
        /// Format-based methods work the same way at their own level.
        /// </summary>
        public void LogDebug(string format, params Object[] args)
        {
            if (Logger.IsDebugEnabled)
            {
                lock (Logger)
                {
                    Logger.DebugFormat(format, args);
                }
            }
        }
        public void LogError(string format, params Object[] args)
        {
            if (Logger.IsErrorEnabled)
            {
                lock (Logger)
                {
                    Logger.ErrorFormat(format, args);
                }
            }
        }
        public void LogInfo(string format, params Object[] args)
        {
            if (Logger.IsInfoEnabled)
            {
                lock (Logger)
                {
                    Logger.InfoFormat(format, args);
                }
            }
        }
        public void LogWarn(string format, params Object[] args)
        {
            if (Logger.IsWarnEnabled)
            {
                lock (Logger)
                {
                    Logger.WarnFormat(format, args);
                }
            }
        }
        /// <summary>
        /// Passes the exception object itself, rather than formatted text, so log4net receives it
        /// together with the message.
        /// </summary>
        public void LogErrorException(string message, Exception e)
        {
            if (Logger.IsErrorEnabled)
            {
                lock (Logger)
                {
                    Logger.Error(message, e);
                }
            }
        }
        public void LogDebugException(string message, Exception e)
        {
            if (Logger.IsDebugEnabled)
            {
                lock (Logger)
                {
                    Logger.Debug(message, e);
                }
            }
        }

        public bool IsDebugEnabled
        {
            get { return Logger.IsDebugEnabled; }
        }
        public bool IsErrorEnabled
        {
            get { return Logger.IsErrorEnabled; }
        }
        public bool IsInfoEnabled
        {
            get { return Logger.IsInfoEnabled; }
        }
        public bool IsWarnEnabled
        {
            get { return Logger.IsWarnEnabled; }
        }
    }
}
