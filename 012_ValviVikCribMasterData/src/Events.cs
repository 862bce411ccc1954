/*
 * Models one persisted row of the Events table: a number key, a type code, a date, a bin and an
 * item as text, a description and a bonus key. Each property writes its field only when the new
 * value differs, and reports the change through OnPropertyChanging and OnPropertyChanged. The
 * mapper reads and writes the same fields directly by name through the IObjectHelper indexer. The
 * constructor is protected, so outside code cannot create rows with new.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// An event recorded for the alerts and reports (e.g. a stock-out at a bin).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class Events : PersistBase<Events>, Wilson.ORMapper.IObjectHelper, IComparable<Events>
    {
        #region fields
        /// <summary>
        /// Primary key and identity, per the data-binding attribute on EventsNo; CompareTo orders
        /// rows by it.
        /// </summary>
        private int _eventsNo;
        /// <summary>
        /// No conversion is applied to this value; it holds whatever number is set, or null.
        /// </summary>
        private int? _eventType;
        private DateTime? _eventDate;
        private string _cribBin;
        private string _itemNumber;
        private string _description;
        private string _bonusKey;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int EventsNo
        {
            get { return _eventsNo; }
            set
            {
                if (!(_eventsNo == value))
                {
                    // The third argument is the field name, matching the indexer's case label and
                    // GetPrimaryKeyMember.
                    OnPropertyChanging("EventsNo", _eventsNo, "_eventsNo");
                    _eventsNo = value;
                    OnPropertyChanged("EventsNo");
                }
            }
        }

        public int? EventType
        {
            get { return _eventType; }
            set
            {
                // Object.Equals compares boxed values, so null to null is no change, while null to
                // 3 or 3 to null is one.
                if (!(System.Object.Equals(_eventType, value)))
                {
                    OnPropertyChanging("EventType", _eventType, "_eventType");
                    _eventType = value;
                    OnPropertyChanged("EventType");
                }
            }
        }

        public DateTime? EventDate
        {
            get { return _eventDate; }
            set
            {
                if (!(System.Object.Equals(_eventDate, value)))
                {
                    OnPropertyChanging("EventDate", _eventDate, "_eventDate");
                    _eventDate = value;
                    OnPropertyChanged("EventDate");
                }
            }
        }

        public string CribBin
        {
            get { return _cribBin; }
            set
            {
                // String == compares contents, so assigning an equal copy raises nothing, but a
                // change of case does count.
                if (!(_cribBin == value))
                {
                    OnPropertyChanging("CribBin", _cribBin, "_cribBin");
                    _cribBin = value;
                    OnPropertyChanged("CribBin");
                }
            }
        }

        public string ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                if (!(_itemNumber == value))
                {
                    OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
                    _itemNumber = value;
                    OnPropertyChanged("ItemNumber");
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (!(_description == value))
                {
                    OnPropertyChanging("Description", _description, "_description");
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public string BonusKey
        {
            get { return _bonusKey; }
            set
            {
                if (!(_bonusKey == value))
                {
                    OnPropertyChanging("BonusKey", _bonusKey, "_bonusKey");
                    _bonusKey = value;
                    OnPropertyChanged("BonusKey");
                }
            }
        }

        #endregion

        protected Events() { /* require use of factory methods */ }

        /// <summary>
        /// Returns the boxed key, 0 on a row whose number was never set.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _eventsNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_eventsNo";
        }

        /// <summary>
        /// Gets and sets the seven fields by name, bypassing the setters and their notifications.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_eventsNo": return _eventsNo;
                    case "_eventType": return _eventType;
                    case "_eventDate": return _eventDate;
                    case "_cribBin": return _cribBin;
                    case "_itemNumber": return _itemNumber;
                    case "_description": return _description;
                    case "_bonusKey": return _bonusKey;
                    // An unknown name throws with that name, so a new field needs a case in both
                    // accessors.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While IsLoading, a null is dropped and the field keeps its current value.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // Casts unbox, so each value must be boxed as the exact field type: an int for
                    // _eventsNo and _eventType; a boxed long or short throws InvalidCastException.
                    case "_eventsNo": _eventsNo = (int)value; break;
                    case "_eventType": _eventType = (int?)value; break;
                    case "_eventDate": _eventDate = (DateTime?)value; break;
                    case "_cribBin": _cribBin = (string)value; break;
                    case "_itemNumber": _itemNumber = (string)value; break;
                    case "_description": _description = (string)value; break;
                    case "_bonusKey": _bonusKey = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// Orders by key number only; other must be non-null.
        /// </summary>
        public int CompareTo(Events other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_eventsNo, other._eventsNo);
        }
    }
}
