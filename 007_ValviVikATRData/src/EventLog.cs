/*
 * Represents one application event as a persistable record. The static Create builds an instance
 * from a format string and its arguments, trimming each text value to its database column, and
 * LogAnEvent also saves it at once. Public properties expose the nine backing fields with internal
 * setters that raise change notifications through the base class. The O/R mapper reads and writes
 * those private fields directly through the string-keyed IObjectHelper indexer, bypassing the
 * setters. CompareTo orders records by their numeric key.
 */
using System;
using ValviVik.CribMaster.Data;
using ValviVik.ATR.Data.Util;

namespace ValviVik.ATR.Data
{
    [Serializable]
    [Csla.WORMapper.ForceLocal]
    [System.ComponentModel.DataObject(true)]
    public class EventLog : PersistBase<EventLog>, ISupportCustomFields, Wilson.ORMapper.IObjectHelper, IComparable<EventLog>
    {
        /// <summary>
        /// Takes the property name (such as "EventLogMessage"), not the private field name, and
        /// passes the value first and the name second to the base helper, the reverse of this
        /// method's own parameter order.
        /// </summary>
        public string GetSafeCopy(string fieldName, string fieldValue)
        {
            return Csla.WORMapper.WORMapperBusinessBase<EventLog>.TrimToFitDatabaseField(fieldValue, fieldName);
        }

        /// <summary>
        /// Creates and saves in one step; Save is not wrapped, so any exception it raises reaches
        /// the caller.
        /// </summary>
        public static void LogAnEvent(DateTime time, string messageFormat, CribMaster.Data.EventLogTypes EventType, string Action, string Key, params object[] extraParams)
        {
            EventLog item = EventLog.Create(time, messageFormat, EventType, Action, Key, extraParams);
            item.Save();
        }

        /// <summary>
        /// A null or empty messageFormat yields an empty message, and a formatting failure keeps
        /// the raw format. For example, "Tool {0} moved" with extras {"T1"} gives "Tool T1 moved".
        /// A call with no extras passes an empty array, not null, so "Bin {0}" alone throws inside
        /// string.Format and is stored as "Bin {0}".
        /// </summary>
        public static EventLog Create(DateTime time, string messageFormat, CribMaster.Data.EventLogTypes EventType, string Action, string Key, params object[] extraParams)
        {
            string eventMessage = string.Empty;

            if (!string.IsNullOrEmpty(messageFormat))
            {
                // extraParams is null only when a caller explicitly passes null for the params
                // argument.
                if (extraParams == null)
                {
                    eventMessage = messageFormat;
                }
                else
                {
                    // A placeholder index beyond the supplied arguments, or malformed braces,
                    // throws here, and the unformatted text is kept instead.
                    try
                    {
                        eventMessage = string.Format(messageFormat, extraParams);
                    }
                    catch (Exception)
                    {
                        eventMessage = messageFormat;
                    }
                }
            }

            // This local variable shadows the type name, so the member calls below resolve to the
            // new instance; the parameterless Create comes from the base class.
            EventLog EventLog = Create();

            // The cast narrows the enum to a byte, so event type values are stored as their
            // numeric codes.
            EventLog.EventLogType = (byte)EventType;
            EventLog.EventLogMessage = EventLog.GetSafeCopy("EventLogMessage", eventMessage);
            EventLog.EventLogAction = EventLog.GetSafeCopy("EventLogAction", Action);
            EventLog.EventLogKey = EventLog.GetSafeCopy("EventLogKey", Key);
            // The date setter strips milliseconds, so the stored time is truncated to the whole
            // second.
            EventLog.EventLogDate = time;

            return EventLog;
        }

        #region Private Data Members

        private int _eventLogNo;
        private DateTime? _eventLogDate;
        private Byte? _eventLogType;
        private string _eventLogMessage;
        private string _eventLogComputerName;
        private string _eventLogKey;
        private string _eventLogProgramName;
        private string _eventLogAction;
        private string _eventLogUserID;
        #endregion

        #region Public Properties
        /// <summary>
        /// Marks the key as primary key and identity for data-bound designers. Its setter is
        /// internal, and the mapper normally fills it through the indexer.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        [System.ComponentModel.ReadOnly(true)]
        public int EventLogNo {
            get { return _eventLogNo; }
            // Every setter follows one pattern: it acts only on a real change, reports the old
            // value and backing-field name to OnPropertyChanging, assigns, then raises
            // OnPropertyChanged.
            internal set { 
                    if (_eventLogNo != value)
                    {
                        OnPropertyChanging("EventLogNo", _eventLogNo,"_eventLogNo");
                        _eventLogNo = value;
                        base.OnPropertyChanged("EventLogNo");
                    }
            }
        }
        [System.ComponentModel.ReadOnly(true)]
        public DateTime? EventLogDate {
            get { return _eventLogDate; }
            internal set
            { 
                    // The lifted != treats two nulls as equal, so setting null over null raises
                    // nothing.
                    if (_eventLogDate != value)
                    {
                        OnPropertyChanging("EventLogDate", _eventLogDate,"_eventLogDate");
                        _eventLogDate = value;
                        // Truncation happens after the comparison, so a value differing only in
                        // milliseconds still raises both notifications even though the stored
                        // second may be unchanged.
                        Utilities.StripMilliseconds(ref _eventLogDate);
                        base.OnPropertyChanged("EventLogDate");
                    }
            }
        }
        [System.ComponentModel.ReadOnly(true)]
        public Byte? EventLogType {
            get { return _eventLogType; }
            internal set { 
                    if (_eventLogType != value)
                    {
                        OnPropertyChanging("EventLogType", _eventLogType,"_eventLogType");
                        _eventLogType = value;
                        base.OnPropertyChanged("EventLogType");
                    }
            }
        }
        [System.ComponentModel.ReadOnly(true)]
        public string EventLogMessage {
            get { return _eventLogMessage; }
            internal set { 
                    if (_eventLogMessage != value)
                    {
                        OnPropertyChanging("EventLogMessage", _eventLogMessage,"_eventLogMessage");
                        _eventLogMessage = value;
                        base.OnPropertyChanged("EventLogMessage");
                    }
            }
        }
        [System.ComponentModel.ReadOnly(true)]
        public string EventLogComputerName {
            get { return _eventLogComputerName; }
            internal set { 
                    if (_eventLogComputerName != value)
                    {
                        OnPropertyChanging("EventLogComputerName", _eventLogComputerName,"_eventLogComputerName");
                        _eventLogComputerName = value;
                        base.OnPropertyChanged("EventLogComputerName");
                    }
            }
        }
        [System.ComponentModel.ReadOnly(true)]
        public string EventLogKey {
            get { return _eventLogKey; }
            internal set { 
                    if (_eventLogKey != value)
                    {
                        OnPropertyChanging("EventLogKey", _eventLogKey,"_eventLogKey");
                        _eventLogKey = value;
                        base.OnPropertyChanged("EventLogKey");
                    }
            }
        }
        [System.ComponentModel.ReadOnly(true)]
        public string EventLogProgramName {
            get { return _eventLogProgramName; }
            internal set { 
                    if (_eventLogProgramName != value)
                    {
                        OnPropertyChanging("EventLogProgramName", _eventLogProgramName,"_eventLogProgramName");
                        _eventLogProgramName = value;
                        base.OnPropertyChanged("EventLogProgramName");
                    }
            }
        }
        [System.ComponentModel.ReadOnly(true)]
        public string EventLogAction {
            get { return _eventLogAction; }
            internal set { 
                    if (_eventLogAction != value)
                    {
                        OnPropertyChanging("EventLogAction", _eventLogAction,"_eventLogAction");
                        _eventLogAction = value;
                        base.OnPropertyChanged("EventLogAction");
                    }
            }
        }
        [System.ComponentModel.ReadOnly(true)]
        public string EventLogUserID {
            get { return _eventLogUserID; }
            internal set { 
                    if (_eventLogUserID != value)
                    {
                        OnPropertyChanging("EventLogUserID", _eventLogUserID,"_eventLogUserID");
                        _eventLogUserID = value;
                        base.OnPropertyChanged("EventLogUserID");
                    }
            }
        }
        #endregion

        #region Special Access Constructors

        protected EventLog() : base() { }

        /// <summary>
        /// Forwards the tracking flag unchanged to the base constructor.
        /// </summary>
        public EventLog(bool startTracking) : base(startTracking) { }

        #endregion

        #region Primary Key
        /// <summary>
        /// Returns the key boxed as an int; it stays 0 until the mapper assigns one.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return this._eventLogNo;
        }
        /// <summary>
        /// This name must match a case in the indexer below, since it names the private field, not
        /// the property.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_eventLogNo";
        }

        #endregion

        #region IObjectHelper Members
        /// <summary>
        /// Keys are private field names, and reads and writes go straight to the fields without
        /// change notification or millisecond stripping.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_eventLogNo":
                        return _eventLogNo;
                    case "_eventLogDate":
                        return _eventLogDate;
                    case "_eventLogType":
                        return _eventLogType;
                    case "_eventLogMessage":
                        return _eventLogMessage;
                    case "_eventLogComputerName":
                        return _eventLogComputerName;
                    case "_eventLogKey":
                        return _eventLogKey;
                    case "_eventLogProgramName":
                        return _eventLogProgramName;
                    case "_eventLogAction":
                        return _eventLogAction;
                    case "_eventLogUserID":
                        return _eventLogUserID;
                    default:
                        // Names not listed here are handed to the base class's unknown-member
                        // handler.
                        return IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {

				// While loading, a null value is skipped, so a null column leaves the field as it
				// was, and a null never reaches the (int) unbox below, which would throw.
				if (value == null && base.IsLoading) return;

				// ignore attempt to set property to null when id field
				// (auto-generated) because of concurrency control changes during backup.

                switch (memberName)
                {
                    case "_eventLogNo":
                        // A direct unbox: the boxed value must be exactly an int, so a boxed long
                        // or decimal throws InvalidCastException.
                        _eventLogNo = (int)value;
                        return;
                    case "_eventLogDate":
                        _eventLogDate = (DateTime?)value;
                        return;
                    case "_eventLogType":
                        _eventLogType = (Byte?)value;
                        return;
                    case "_eventLogMessage":
                        _eventLogMessage = (string)value;
                        return;
                    case "_eventLogComputerName":
                        _eventLogComputerName = (string)value;
                        return;
                    case "_eventLogKey":
                        _eventLogKey = (string)value;
                        return;
                    case "_eventLogProgramName":
                        _eventLogProgramName = (string)value;
                        return;
                    case "_eventLogAction":
                        _eventLogAction = (string)value;
                        return;
                    case "_eventLogUserID":
                        _eventLogUserID = (string)value;
                        return;
                    default:
                        // Unlisted names on write go to the base handler, just as unlisted names
                        // do on read.
                        IObjectHelperUnknownSet(memberName, value);
                        return;
                }
            }
        }
        #endregion

        #region IComparable<EventLog> Members

        /// <summary>
        /// Compares with relational operators rather than subtraction, so extreme keys cannot
        /// overflow. For example, key 5 against key 9 gives -1, and 9 against 5 gives 1. A null
        /// other throws when its field is read.
        /// </summary>
        public int CompareTo(EventLog other)
        {
            int retVal;

            if(this._eventLogNo == other._eventLogNo)
            {
                retVal = 0;
            }
            else
            {
                retVal = this._eventLogNo > other._eventLogNo ? 1 : -1;
            }

            return retVal;
        }

        #endregion
    }
}
