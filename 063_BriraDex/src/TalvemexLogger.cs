using System;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace BriraDex
{
    /// <summary>
    /// Class that handles logging via NLog library
    /// </summary>
    public class TalvemexLogger
    {
        /// <summary>
        /// Shared logger; other classes, such as the settings loader, log through it too.
        /// </summary>
        public static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Turns on/off logging (!)
        /// </summary>
        private bool enablelog;
        /// <summary>
        /// Setting true creates the BriraDex.* rule and its file target when missing. Setting false
        /// only disables a rule that already exists.
        /// </summary>
        public bool EnableLog
        {
            get { return enablelog; }
            set
            {
                enablelog = value;
                if (enablelog)
                    Logging_enabled("BriraDex.*");
                else
                    Logging_disabled("BriraDex.*");
            }
        }

        // CONSTRUCTORS
        public TalvemexLogger()
        {
        }
        // END OF CLASS CONSTRUCTORS

        /// <summary>
        /// Adds a target (an NLog jag)
        /// </summary>
        /// <param name="target_name">The name of the target (e.g. JLOG)</param>
        /// <returns>the target created, else null</returns>
        private Target Add_target(string target_name)
        {
            // A null name falls back to the shared target name TalveMex.
            if (target_name == null)
                target_name = "TalveMex";

            // This needs an existing NLog configuration; without one, Configuration is null and
            // the next call throws.
            LoggingConfiguration config = LogManager.Configuration;

            // Returns null when a target of this name already exists, so callers look the target
            // up first.
            if (config.FindTargetByName(target_name) == null)
            {
                FileTarget target = new FileTarget();
                // Log messages are cut to 150 characters; the exception text is appended in full.
                target.Layout = "${longdate}|${level:uppercase=true}|${message:truncate=150} ${exception:format=tostring}";
                target.FileName = "${basedir}/reader_logs/current.log";
                target.ArchiveFileName = "${basedir}/reader_logs/archive.{#}.log";
                // current.log rolls over at 102400 bytes (100 KB). At most five archives are kept,
                // named by date and sequence.
                target.ArchiveAboveSize = 102400;
                target.ArchiveNumbering = ArchiveNumberingMode.DateAndSequence;
                target.MaxArchiveFiles = 5;

                target.ConcurrentWrites = true;
                // The file is reopened for each write rather than held open.
                target.KeepFileOpen = false;
                config.AddTarget(target_name, target);
                return target;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Checks if there exists a certain rule to output log text to
        /// </summary>
        /// <param name="rule_name">The rule to search for (used in String.CompareTo)</param>
        /// <returns>The rule</returns>
        private LoggingRule Check_if_rule_exists(string rule_name)
        {
            // The pattern text is matched exactly with a culture-sensitive CompareTo; wildcards
            // are not expanded. rule_name must not be null.
            foreach (LoggingRule li in LogManager.Configuration.LoggingRules)
                if (rule_name.CompareTo(li.LoggerNamePattern) == 0)
                    return li;
            return null;
        }

        /// <summary>
        /// Checks if a certain rule for log output exists, if not it creates one
        /// </summary>
        /// <param name="rule_name">The rule to check/create</param>
        /// <returns>The rule checked/created</returns>
        public LoggingRule Ensure_rule_exists(string rule_name)
        {
            // If rule name = null then set it to default (for programmer convenience)
            if (rule_name == null)
                rule_name = "BriraDex.*";

            // If the rule does NOT exist
            // lets create the rule then
            if (Check_if_rule_exists(rule_name) == null)
            {
                // Target NLog.Target
                // Event writing target
                // Check if target is not set

                Target target = LogManager.Configuration.FindTargetByName("TalveMex");
                // Reusing the TalveMex target makes every rule write to the same file.
                if (target == null)
                    target = Add_target("TalveMex");

                // A new rule covers Trace through Fatal.
                LoggingRule newrule = new LoggingRule(rule_name, LogLevel.Trace, target);
                LogManager.Configuration.LoggingRules.Add(newrule);
            }

            // Looks the rule up again, so the result is either the rule just added or one that
            // already existed.
            return Check_if_rule_exists(rule_name);
        }

        /// <summary>
        /// Turns on logging for a certain rule
        /// </summary>
        /// <param name="rule_name">Rule to turn on logging for</param>
        public void Logging_enabled(string rule_name)
        {
            if (rule_name == null)
                rule_name = "BriraDex.*";

            LoggingRule rule;
            if ((rule = Ensure_rule_exists(rule_name)) != null)
            {
                rule.EnableLoggingForLevels(LogLevel.Trace, LogLevel.Fatal);
                // Loggers created earlier keep their old rules until ReconfigExistingLoggers runs.
                LogManager.ReconfigExistingLoggers();
            }
        }

        /// <summary>
        /// Turns off logging for a certain rule
        /// </summary>
        /// <param name="rule_name">Rule to turn off logging for</param>
        public void Logging_disabled(string rule_name)
        {
            if (rule_name == null)
                rule_name = "BriraDex.*";

            LoggingRule rule;
            // Disabling never creates a rule; when none matches, nothing changes.
            if ((rule = Check_if_rule_exists(rule_name)) != null)
            {
                rule.DisableLoggingForLevels(LogLevel.Trace, LogLevel.Fatal);
                LogManager.ReconfigExistingLoggers();
            }
        }

        /// <summary>
        /// Initialises logging
        /// </summary>
        public void Initialise_Logging()
        {
            logger.Info("/*******************************************************************************************************/");
            logger.Info("/* Start of Logging                                                                                    */");
            logger.Info("/*******************************************************************************************************/");
        }

        public void Setup(LogLevel debugLevel)
        {
        }

        /// <summary>
        /// Shuts down the logging
        /// </summary>
        public void ShutDown()
        {
            logger.Info("/*******************************************************************************************************/");
            logger.Info("/* End of Logging                                                                                      */");
            logger.Info("/*******************************************************************************************************/");

            // Flushes and closes all targets; messages logged after this are not written.
            LogManager.Shutdown();
        }
    }
}
