using System;

namespace Ralnotro.MatrixTCPIP
{
    /// <summary>
    /// Log hub of the TCP layer: every entry goes to the MessageLogged subscribers (LogOutput).
    /// Access is held by writers that must keep their log line in order with the bytes they send.
    /// </summary>
    public static class Logger
    {
        public static readonly object Access = new object();

        public static event EventHandler<LogEventArgs> MessageLogged;

        public static void Info(string message, bool incoming)
        {
            Log(LogDataType.Info, message, new object[] { incoming });
        }

        public static void Error(string message)
        {
            Log(LogDataType.Error, message, new object[0]);
        }

        public static void Exception(Exception ex)
        {
            Log(LogDataType.Exception, ex.ToString(), new object[0]);
        }

        private static void Log(LogDataType type, string message, object[] args)
        {
            EventHandler<LogEventArgs> ev = MessageLogged;
            if (ev != null)
                ev(null, new LogEventArgs(new LogData("MatrixTCPIP", type, message, args)));
        }
    }
}
