/*
 * Provides static logging calls tied to a type T. Each closed StaticLogger<T> uses one SafeLogger
 * built for typeof(T), and every Log method and IsEnabled property forwards to it.
 * ConfigureLogging calls log4net's XmlConfigurator, which reads the application's configuration
 * file.
 */
using System;

using log4net.Config;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// 
    /// Usage
    ///     
    ///     Calling it: 
    ///     
    ///     StaticLogger&lt;MyAccounting&gt;.LogDebug("Accounting {0} because of {1}", "TESTING", "Requirements");
    /// 
    /// </summary>
    public abstract class StaticLogger < T >
    {
        /// <summary>
        /// This resolves through the nested class, so the SafeLogger is created by that class's
        /// static initializer rather than by StaticLogger&lt;T&gt; itself.
        /// </summary>
        private static SafeLogger Logger { get { return SingletonLogger._logger; } }

        public static void ConfigureLogging()
        {
            XmlConfigurator.Configure();
        }

        public static void LogInfo(string format, params Object[] args)
        {
            Logger.LogInfo(format, args);
        }

        public static void LogWarn(string format, params Object[] args)
        {
            Logger.LogWarn(format, args);
        }

        public static void LogDebug(string format, params Object[] args)
        {
            Logger.LogDebug(format, args);
        }

        public static void LogError(string format, params Object[] args)
        {
            Logger.LogError(format, args);
        }

        public static void LogErrorException(string message, Exception e)
        {
            Logger.LogErrorException(message, e);
        }

        public static void LogDebugException(string message, Exception e)
        {
            Logger.LogDebugException(message, e);
        }

       public static Boolean IsDebugEnabled { get { return Logger.IsDebugEnabled; } }
       public static Boolean IsErrorEnabled { get { return Logger.IsErrorEnabled; } }
       public static Boolean IsInfoEnabled { get { return Logger.IsInfoEnabled; } }
       public static Boolean IsWarnEnabled { get { return Logger.IsWarnEnabled; } }

        /// <summary>
        /// Because static fields of a generic type belong to each closed type,
        /// StaticLogger&lt;A&gt; and StaticLogger&lt;B&gt; get separate SafeLogger instances named
        /// after A and B.
        /// </summary>
        class SingletonLogger
        {
            public SingletonLogger() { }
            internal static readonly SafeLogger _logger = new SafeLogger(typeof(T));
        }
    }
}
