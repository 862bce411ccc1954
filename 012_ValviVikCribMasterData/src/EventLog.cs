/*
 * Models one persisted event-log row and builds new rows from an event description. Nine private
 * fields hold the row. Each public property writes its field only when the value differs,
 * reporting the change through OnPropertyChanging and OnPropertyChanged. The mapper instead reads
 * and writes the fields directly through the IObjectHelper indexer, keyed by field name. The
 * LogAnEvent overloads fill in defaults and chain down to the timed overload, which calls Create
 * to fill a row and then saves it; the Create overloads return the row unsaved, so a caller can
 * still change it before Save.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// One row of the event log.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class EventLog : PersistBase<EventLog>, Wilson.ORMapper.IObjectHelper, IComparable<EventLog>
    {
        #region fields
        /// <summary>
        /// The row number and primary key; its property is flagged as key and identity for data
        /// binding, and CompareTo orders rows by it.
        /// </summary>
        private int _eventLogNo;
        private DateTime? _eventLogDate;
        private byte? _eventLogType;
        private string _eventLogMessage;
        private string _eventLogComputerName;
        private string _eventLogKey;
        private string _eventLogProgramName;
        private string _eventLogAction;
        private string _eventLogUserID;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int EventLogNo
        {
            get { return _eventLogNo; }
            set
            {
                if (!(_eventLogNo == value))
                {
                    // The third argument is the field's own name, the same string the
                    // IObjectHelper indexer and GetPrimaryKeyMember use.
                    OnPropertyChanging("EventLogNo", _eventLogNo, "_eventLogNo");
                    _eventLogNo = value;
                    OnPropertyChanged("EventLogNo");
                }
            }
        }

        public DateTime? EventLogDate
        {
            get { return _eventLogDate; }
            set
            {
                // Object.Equals compares the boxed values, so null to null counts as no change
                // while null to a date counts as one.
                if (!(System.Object.Equals(_eventLogDate, value)))
                {
                    OnPropertyChanging("EventLogDate", _eventLogDate, "_eventLogDate");
                    _eventLogDate = value;
                    OnPropertyChanged("EventLogDate");
                }
            }
        }

        public byte? EventLogType
        {
            get { return _eventLogType; }
            set
            {
                if (!(System.Object.Equals(_eventLogType, value)))
                {
                    OnPropertyChanging("EventLogType", _eventLogType, "_eventLogType");
                    _eventLogType = value;
                    OnPropertyChanged("EventLogType");
                }
            }
        }

        public string EventLogMessage
        {
            get { return _eventLogMessage; }
            set
            {
                if (!(_eventLogMessage == value))
                {
                    OnPropertyChanging("EventLogMessage", _eventLogMessage, "_eventLogMessage");
                    _eventLogMessage = value;
                    OnPropertyChanged("EventLogMessage");
                }
            }
        }

        public string EventLogComputerName
        {
            get { return _eventLogComputerName; }
            set
            {
                if (!(_eventLogComputerName == value))
                {
                    OnPropertyChanging("EventLogComputerName", _eventLogComputerName, "_eventLogComputerName");
                    _eventLogComputerName = value;
                    OnPropertyChanged("EventLogComputerName");
                }
            }
        }

        public string EventLogKey
        {
            get { return _eventLogKey; }
            set
            {
                if (!(_eventLogKey == value))
                {
                    OnPropertyChanging("EventLogKey", _eventLogKey, "_eventLogKey");
                    _eventLogKey = value;
                    OnPropertyChanged("EventLogKey");
                }
            }
        }

        public string EventLogProgramName
        {
            get { return _eventLogProgramName; }
            set
            {
                if (!(_eventLogProgramName == value))
                {
                    OnPropertyChanging("EventLogProgramName", _eventLogProgramName, "_eventLogProgramName");
                    _eventLogProgramName = value;
                    OnPropertyChanged("EventLogProgramName");
                }
            }
        }

        public string EventLogAction
        {
            get { return _eventLogAction; }
            set
            {
                if (!(_eventLogAction == value))
                {
                    OnPropertyChanging("EventLogAction", _eventLogAction, "_eventLogAction");
                    _eventLogAction = value;
                    OnPropertyChanged("EventLogAction");
                }
            }
        }

        public string EventLogUserID
        {
            get { return _eventLogUserID; }
            set
            {
                if (!(_eventLogUserID == value))
                {
                    OnPropertyChanging("EventLogUserID", _eventLogUserID, "_eventLogUserID");
                    _eventLogUserID = value;
                    OnPropertyChanged("EventLogUserID");
                }
            }
        }

        #endregion

        protected EventLog() { /* require use of factory methods */ }

        #region Logging

        /// <summary>
        /// Returns whatever TrimToFitDatabaseField gives for the value checked against the named
        /// field; callers pass the property name, such as "EventLogMessage", not the underscored
        /// field name.
        /// </summary>
        public string GetSafeCopy(string fieldName, string fieldValue)
        {
            return TrimToFitDatabaseField(fieldValue, fieldName);
        }

        /// <summary>
        /// The params array here is empty rather than null, so the message still goes through
        /// string.Format in Create: "a {{b}}" is stored as "a {b}", and a message that fails to
        /// format is kept as written.
        /// </summary>
        public static void LogAnEvent(string message, EventLogTypes eventType, string action)
        {
            LogAnEvent(message, eventType, action, string.Empty);
        }

        public static void LogAnEvent(string messageFormat, EventLogTypes eventType, string action, string key, params object[] extraParams)
        {
            // Uses DateTimeHelper.Now at the moment of the call; the next overload takes an
            // explicit time for an event that happened earlier.
            LogAnEvent(Csla.WORMapper.Util.DateTimeHelper.Now, messageFormat, eventType, action, key, extraParams);
        }

        public static void LogAnEvent(DateTime time, string messageFormat, EventLogTypes eventType, string action, string key, params object[] extraParams)
        {
            // Create only fills the row; this Save writes it, and an exception from saving is not
            // caught here.
            EventLog item = Create(time, messageFormat, eventType, action, key, extraParams);
            item.Save();
        }

        public static EventLog Create(string messageFormat, EventLogTypes eventType, string action, string key, params object[] extraParams)
        {
            return Create(Csla.WORMapper.Util.DateTimeHelper.Now, messageFormat, eventType, action, key, extraParams);
        }

        /// <summary>
        /// A row for the event; a template that does not format with the arguments is kept as
        /// it is, so logging never fails over a bad template.
        /// </summary>
        public static EventLog Create(DateTime time, string messageFormat, EventLogTypes eventType, string action, string key, params object[] extraParams)
        {
            string eventMessage = string.Empty;
            if (!string.IsNullOrEmpty(messageFormat))
            {
                // Null here means null was passed for the array itself; the template is then used
                // as literal text, braces included.
                if (extraParams == null)
                {
                    eventMessage = messageFormat;
                }
                else
                {
                    try
                    {
                        // Example: "Bin {0} empty" with the argument "A1" gives "Bin A1 empty";
                        // with no arguments, {0} refers to nothing and string.Format throws a
                        // FormatException.
                        eventMessage = string.Format(messageFormat, extraParams);
                    }
                    catch (Exception)
                    {
                        // Any formatting exception falls back to the raw template, so a mismatched
                        // template still produces a row.
                        eventMessage = messageFormat;
                    }
                }
            }

            // The fields are filled through the properties, so each assignment raises the change
            // notifications.
            EventLog eventLog = Create();
            eventLog.EventLogType = (byte)eventType;
            eventLog.EventLogMessage = eventLog.GetSafeCopy("EventLogMessage", eventMessage);
            eventLog.EventLogAction = eventLog.GetSafeCopy("EventLogAction", action);
            eventLog.EventLogKey = eventLog.GetSafeCopy("EventLogKey", key);
            eventLog.EventLogComputerName = eventLog.GetSafeCopy("EventLogComputerName", System.Environment.MachineName);
            // LogAnEventWithUserX replaces this user id after Create returns, to log an event in
            // another user's name.
            eventLog.EventLogUserID = eventLog.GetSafeCopy("EventLogUserID", EMPLOYEE.GetAuditUserId());
            eventLog.EventLogDate = time;
            return eventLog;
        }

        #endregion

        public override object GetPrimaryKeyValue()
        {
            return _eventLogNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_eventLogNo";
        }

        /// <summary>
        /// Gives the mapper access to the fields by name, bypassing the setters, so these reads and
        /// writes raise no notifications.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_eventLogNo": return _eventLogNo;
                    case "_eventLogDate": return _eventLogDate;
                    case "_eventLogType": return _eventLogType;
                    case "_eventLogMessage": return _eventLogMessage;
                    case "_eventLogComputerName": return _eventLogComputerName;
                    case "_eventLogKey": return _eventLogKey;
                    case "_eventLogProgramName": return _eventLogProgramName;
                    case "_eventLogAction": return _eventLogAction;
                    case "_eventLogUserID": return _eventLogUserID;
                    // An unlisted name throws, so a new mapped field needs a case here and in the
                    // setter.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While IsLoading, a null value is skipped and the field keeps what it held.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // Each cast unboxes, so the value must be boxed as the field's exact type: a
                    // boxed int for _eventLogNo, a boxed byte for _eventLogType; a boxed int given
                    // for _eventLogType throws InvalidCastException.
                    case "_eventLogNo": _eventLogNo = (int)value; break;
                    case "_eventLogDate": _eventLogDate = (DateTime?)value; break;
                    case "_eventLogType": _eventLogType = (byte?)value; break;
                    case "_eventLogMessage": _eventLogMessage = (string)value; break;
                    case "_eventLogComputerName": _eventLogComputerName = (string)value; break;
                    case "_eventLogKey": _eventLogKey = (string)value; break;
                    case "_eventLogProgramName": _eventLogProgramName = (string)value; break;
                    case "_eventLogAction": _eventLogAction = (string)value; break;
                    case "_eventLogUserID": _eventLogUserID = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(EventLog other)
        {
            // Orders rows by key number alone; other must be non-null, since its field is read
            // directly.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_eventLogNo, other._eventLogNo);
        }
    }
}
