/*
 * Holds one log entry: timestamp, category, type, message format and arguments. Text applies
 * string.Format only when arguments exist. LogOutput is a base for log sinks that subscribe to
 * Logger.MessageLogged while Enabled is true and unsubscribe themselves when handling an entry
 * throws.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace Ralnotro.MatrixTCPIP
{

public class LogData
{
    private LogDataType type;
    public string m_category;
    public string m_message;
    public object[] args;
    public DateTime time;
    public bool directType;
    private static int m_offset = 0;

    public LogData(string category, LogDataType msgType, string message, object[] args)
        : this(Now, category, msgType, message, args)
    {
    }

    public LogData(DateTime time, string category, LogDataType msgType, string message, object[] args)
    {
        this.time = time;
        m_category = category;
        type = msgType;
        m_message = message;
        this.args = args;

        // directType comes from the first argument via a Visual Basic boolean conversion, and
        // stays false when there are no arguments.
        if (args.Length != 0)
            directType = Conversions.ToBoolean(args[0]);
    }

    public DateTime Timestamp
    {
        get { return time; }
    }

    public string Category
    {
        get { return m_category; }
    }

    public object[] MessageArgs
    {
        get { return args; }
    }

    public string Message
    {
        get { return m_message; }
    }

    public LogDataType DataType
    {
        get { return type; }
    }

    public string Text
    {
        // E.g. message "x={0}" with args {5} gives "x=5", while an empty args array returns the
        // message unformatted.
        get { return (args == null || args.Length == 0) ? m_message : string.Format(m_message, args); }
    }

    private static DateTime Now
    {
        get { return DateTime.Now; }
    }

    /// <summary>
    /// Spins until the wall-clock second changes, then stores the millisecond part of TickCount at
    /// that moment in m_offset.
    /// </summary>
    internal static void Init()
    {
        int stime = DateTime.Now.Second;

        while (true)
        {
            if (stime != DateTime.Now.Second)
            {
                m_offset = Environment.TickCount % 1000;
                break;
            }
        }
    }
}

public class LogEventArgs : EventArgs
{
    public readonly LogData Data;
    public LogEventArgs(LogData data) => Data = data;
}

public abstract class LogOutput
{
    private bool m_enabled;

    public bool Enabled
    {
        get { lock (this) { return m_enabled; } }
        set
        {
            // Locking and comparing with the current value ensure the handler is attached at most
            // once and detached only when attached.
            lock (this)
            {
                if (m_enabled != value)
                {
                    m_enabled = value;
                    if (m_enabled)
                        Logger.MessageLogged += Logger_MessageLogged;
                    else
                        Logger.MessageLogged -= Logger_MessageLogged;
                }
            }
        }
    }

    protected abstract void OnMessageLogged(LogData data);

    private void Logger_MessageLogged(object sender, LogEventArgs e)
    {
        try
        {
            OnMessageLogged(e.Data);
        }
        catch (Exception ex)
        {
            // A sink that throws is unsubscribed before the exception is logged.
            Enabled = false;
            Logger.Exception(ex);
        }
    }
}

}
