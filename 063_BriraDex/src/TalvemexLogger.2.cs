/*
 * Configures NLog with a fresh configuration and exposes one static logger that the whole program
 * shares. Setup adds a console target and a file target for levels from debugLevel through Fatal,
 * but only when logging is enabled. Otherwise the applied configuration has no rules, and messages
 * are dropped. Setup and ShutDown both write banner lines, and ShutDown then shuts NLog down.
 */
using System;
using NLog;
using NLog.Targets;

namespace BriraDex
{
    public class TalvemexLogger
    {
        private bool enablelog;

        public bool EnableLog
        {
            get
            {
                return enablelog;
            }
            set
            {
                enablelog = value;
            }
        }

        /// <summary>
        /// Static, so every caller shares it no matter which TalvemexLogger instance ran Setup.
        /// </summary>
        public static Logger logger = LogManager.GetCurrentClassLogger();

        public TalvemexLogger()
        {
            enablelog = false;
        }

        public void Setup(NLog.LogLevel debugLevel)
        {
            var config = new NLog.Config.LoggingConfiguration();

            // The file name is Log_ plus local time to the minute, with no extension, so two
            // starts in the same minute share one file.
            if (enablelog)
            {
                // Targets where to log to: File and Console
                var logfile = new NLog.Targets.FileTarget("logfile") { FileName = String.Format("Log_{0:yyyyMMdd-HHmm}", DateTime.Now) };
                var logconsole = new NLog.Targets.ConsoleTarget("logconsole");
                // Rules for mapping loggers to targets            
                config.AddRule(debugLevel, NLog.LogLevel.Fatal, logconsole, "*");
                config.AddRule(debugLevel, NLog.LogLevel.Fatal, logfile, "*");
            }
           
            // Apply config           
            NLog.LogManager.Configuration = config;                                 

            // These banners reach a target only when logging was enabled.
            logger.Info("/*******************************************************************************************************/");
            logger.Info("/* Start of Logging                                                                                    */");
            logger.Info("/*******************************************************************************************************/");
        }

        public void ShutDown()
        {
            logger.Info("/*******************************************************************************************************/");
            logger.Info("/* End of Logging                                                                                      */");
            logger.Info("/*******************************************************************************************************/");
            // Flushes and closes the configured targets.
            NLog.LogManager.Shutdown();
        }
    }
}
