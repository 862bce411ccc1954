/*
 * Broadcasts log messages to any LogMessage subscribers, passing the given type as sender; with no
 * subscribers Log does nothing.
 */
using System;

namespace ValviVik.ATR.Data
{
    public static class Logger
    {
        public static void Log(System.Type t, string message)
        {
            LogMessage?.Invoke(t, new LogEvent(message));
        }

        public static event EventHandler<LogEvent> LogMessage;

        public class LogEvent : EventArgs
        {
            public LogEvent(string msg)
            {
                Message = msg;
            }
            public string Message { get; private set; }
        }
    }
}
