using System;
using System.Runtime.Serialization;

using log4net;
using log4net.Core;
using log4net.Appender;

namespace ValviVik.CribMaster.Util
{
  /// <summary>
  /// The protected serialization constructor lets this type pass through binary formatting; a
  /// subclass that adds fields needs its own.
  /// </summary>
  [Serializable]
  public class WxException : InvalidOperationException
  {
    /// <summary>
    /// Constructs an instance of the WxException class.
    /// </summary>
    public WxException() { }

    /// <summary>
    /// Constructs an instance of the WxException class.
    /// </summary>
    public WxException(String message) : base(message) { }


    /// <summary>
    /// Constructor required for correct re-serialization.
    /// </summary>
    protected WxException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    /// <summary>
    /// Constructs an instance of the WxException class with a message and an inner exception.
    /// </summary>
    public WxException(String message, Exception innerException) : base(message, innerException) { }

    /// <summary>
    /// These helpers always throw and never return, and the message goes through string.Format, so
    /// literal braces must be doubled.
    /// </summary>
    [Obsolete("Please construct and throw exceptions directly")]
    public static void Throw(string message, params object[] args)
    {
      throw new WxException(string.Format(message, args));
    }

    [Obsolete("Please construct and throw exceptions directly")]
    public static void ThrowArgumentException(string message, params object[] args)
    {
      throw new ArgumentException(string.Format(message, args));
    }

    [Obsolete("Please construct and throw exceptions directly")]
    public static void ThrowArgumentNullException(string message, params object[] args)
    {
      throw new ArgumentNullException(string.Format(message, args));
    }

    /// <summary>
    /// Get Error for User, clean it up a bit (indicies.)
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public static string GetErrorMessageWithSource(Exception e)
    {
      //Clean all the way to the bottom
      while (e.InnerException != null)
      {
        // Only the innermost exception's message and stack trace are used.
        e = e.InnerException;
      }

      //clean up the message a bit, remove Indicies
      string sMessage = e.Message;
      if (!string.IsNullOrEmpty(e.StackTrace))
      {
        // Keeps only the first stack-trace line; with no newline, iEnd becomes the last index, so
        // the +1 below still covers the whole trace.
        int iEnd = e.StackTrace.IndexOf('\n');

        if (iEnd < 0)
        {
          iEnd = e.StackTrace.Length - 1;
        }

        // A trace whose first line is only one character adds nothing.
        if (iEnd > 0)
        {
          // Drops the text up to and including " at ": "   at Foo.Bar() in x.cs:line 5" appends
          // "Foo.Bar() in x.cs:line 5".
          int iStart = e.StackTrace.IndexOf(" at ");
          if (iStart < 0)
          {
            iStart = 0;
          }
          else
          {
            iStart += " at ".Length;
          }

          sMessage += ":  " + e.StackTrace.Substring(iStart, iEnd - iStart + 1).Trim();
        }
      }
      return sMessage;
    }


    class SingletonLogger
    {
      /// <summary>
      /// The explicit static constructor delays creating the logger until _logger is first read.
      /// </summary>
      static SingletonLogger() { }
      public SingletonLogger() { }
      internal static readonly ILog _logger = LogManager.GetLogger(typeof(WxException)); 
    }

    internal static ILog Logger { get { return WxException.SingletonLogger._logger; } }
    
    /// <summary>
    /// Log Error if enabled
    /// </summary>
    /// <param name="e">exception</param>
    public static void LogException(Exception e)
    {
      if (Logger.IsErrorEnabled)
      {
        // Both LogException overloads lock the same ILog instance, so their calls run one at a
        // time. A null e throws when error logging is enabled.
        lock (Logger)
        {
          Logger.Error(string.Format("{0} Exception: {1}", e.GetType().Name, e.Message), e);
        }
      }
    }

    /// <summary>
    /// Log an exception formatted
    /// </summary>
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
  

    /// <summary>
    /// Return all the event messages used by the Logger
    /// Useful for displaying messages to the end user.
    /// </summary>
    /// <returns>logger events</returns>
    public static LoggingEvent[] GetLoggerEvents()
    {
      // if the logger doesnt exist, or its not attached to a memory appender.. thats ok.. just go on
      IAppenderAttachable apps = Logger.Logger as IAppenderAttachable;
      // Returns null unless a MemoryAppender named "ExceptionMemoryAppender" is attached to this
      // logger itself; appenders on parent loggers are not searched.
      if (apps != null)
      {
        // Get the current Memory Appender (quick and dirty)
        MemoryAppender memAppender = apps.GetAppender("ExceptionMemoryAppender") as MemoryAppender;

        if ((apps != null) && (memAppender != null))
        {
          // GetEvents returns the buffered events without clearing them.
          return memAppender.GetEvents();
        }
      }
      return null;
    }
  }
}
