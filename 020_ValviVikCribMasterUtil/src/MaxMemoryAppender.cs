using System.Collections.Generic;
using System.IO;
using log4net.Appender;
using log4net.Core;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// A memory appender that keeps only the latest MaxEvents events (default 1000), for a log
    /// that is read back while the program runs (the agent's log pipe).
    /// </summary>
    public class MaxMemoryAppender : MemoryAppender
    {
        public MaxMemoryAppender()
        {
            MaxEvents = 1000;
        }

        public int MaxEvents { get; set; }

        protected override void Append(LoggingEvent loggingEvent)
        {
            lock (m_eventsList.SyncRoot)
            {
                base.Append(loggingEvent);
                int excess = m_eventsList.Count - MaxEvents;
                if (excess > 0)
                    m_eventsList.RemoveRange(0, excess);
            }
        }

        /// <summary>The event as the appender's layout writes it (its message when it has no layout).</summary>
        public string GetFormattedEvent(LoggingEvent loggingEvent)
        {
            if (Layout == null)
                return loggingEvent.RenderedMessage;
            using (StringWriter writer = new StringWriter())
            {
                Layout.Format(writer, loggingEvent);
                return writer.ToString();
            }
        }
    }
}
