/*
 * Serves the agent's buffered log output to clients over a message host. Start builds the host
 * from the pipe name and port if none exists and registers GetLoggerMessages as the handler. Each
 * request then logs the current status and returns the formatted in-memory events, capped in total
 * size. Abort stops and disposes the host, ignoring failures, and clears it so a later Start
 * builds a fresh one.
 */
using log4net.Appender;
using log4net.Core;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Util.Communication;
using ValviVik.CribMaster.Util.Communication.PipeService;

using System.Collections.Generic;

namespace ValviVik.CmAgentImpl
{
    internal class LogPipeServer
    {
        private MessageHost _host;

        /// <summary>
        /// Cap on the summed character count of returned events; once it is passed, a truncation
        /// marker replaces the remaining events.
        /// </summary>
        private const int MAXLENGTH = 524000;

        public LogPipeServer(string pipeName)
            : this(pipeName, 8000)
        {
        }

        public LogPipeServer(string pipeName, int nPort)
        {
            PipeName = pipeName;
            PortNumber = nPort;
        }

        public string PipeName
        {
            get;
            protected set;
        }

        public int PortNumber
        {
            get;
            protected set;
        }

        public bool AbortRequested
        {
            get;
            protected set;
        }

        public void Start()
        {
            if ( _host == null )
            {
                _host = new MessageHost(PipeName, PortNumber);
            }

            _host.ServiceOn(GetLoggerMessages);
        }

        // Helpers

        public List<string> GetLoggerMessages()
        {
            // Log status now
            Agent.LogStatus();

            var list = new List<string>();

            int length = 0;

            // Length is counted before any trailing CRLF is stripped. For example, with 523990
            // characters already counted, a 20-character event raises the total to 524010, so that
            // event is dropped and only the marker is added.
            foreach ( var evt in GetFormattedLoggerEvents() )
            {
                length += evt.Length;
                if ( length > MAXLENGTH )
                {
                    list.Add(string.Format("... [MESSAGES TRUNCATED] - Max Limit Reached ({0})", MAXLENGTH));
                    break;
                }

                // The client add CRLF for us later
                if ( evt.EndsWith("\r\n") )
                {
                    list.Add(evt.Substring(0, evt.Length - 2));
                }
                else
                {
                    list.Add(evt);
                }
            }

            return list;
        }

        public void Abort()
        {
            if ( _host != null )
            {
                try 
                { 
                    // Each step is guarded separately, so a failure in ServiceOff still lets
                    // Dispose run and the field still gets cleared.
                    _host.ServiceOff(); 
                } 
                catch { }

                try 
                { 
                    _host.Dispose();
                } 
                catch { }

                _host = null;
            }
        }

        // Statics
        public static IEnumerable<string> GetFormattedLoggerEvents()
        {
            var parent = Agent.Logger.Logger as IAppenderAttachable;
            if ( parent != null )
            {
                LoggingEvent[] data = null;
                MaxMemoryAppender appender;
                // Events are copied under the logger's lock but formatted and yielded after it is
                // released, so the lock is not held while the caller enumerates.
                lock (parent)
                {
                    appender = parent.GetAppender("AgentMemoryAppender") as MaxMemoryAppender;

                    if ( appender != null )
                    {
                        data = appender.GetEvents();
                    }
                }

                if ( appender != null )
                {
                    foreach ( var evt in data )
                    {
                        yield return appender.GetFormattedEvent(evt);
                    }
                }
            }
            else
            {
                yield break;
            }
        }

        public static LoggingEvent[] GetLoggerEvents()
        {
            LoggingEvent[] data = null;
            var parent = Agent.Logger.Logger as IAppenderAttachable;
            if ( parent != null )
            {
                lock (parent)
                {
                    var appender = parent.GetAppender("AgentMemoryAppender") as MemoryAppender;

                    if ( appender != null )
                    {
                        return appender.GetEvents();
                    }
                }
            }

            // Returns null when the logger cannot hold appenders or when no memory appender named
            // AgentMemoryAppender is attached.
            return data;
        }
    }
}
