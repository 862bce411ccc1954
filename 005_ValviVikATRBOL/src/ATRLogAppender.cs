using log4net.Appender;
using log4net.Core;
using System;

namespace ValviVik.ATR.BOL
{
  /// <summary>
  /// This is a custom log4net appender used to pass log events
  /// to interested parties via the LogEvent static event.
  /// </summary>
  public class ATRLogAppender : AppenderSkeleton
  {
    public static event Action<string> LogEvent;

    protected override void Append(LoggingEvent loggingEvent)
    {
      if (LogEvent != null)
        LogEvent(RenderLoggingEvent(loggingEvent));
    }
  }
}
