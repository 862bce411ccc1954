/*
 * Holds one persisted schedule interval, a number paired with a description, and exposes it as a
 * name-value pair and as a sortable item. The two fields are read and written through the
 * IObjectHelper indexer by their field-name strings. GetPrimaryKeyMember returns one of those same
 * strings, so the key name and the indexer case must stay in step. AddReferentialIntegrityRules
 * registers a single related-table rule that ties this class to ReportSchedule's ExecuteInterval.
 * Sorting compares only the interval number.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.WORMapper;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data
{
    [Serializable(), DataObject(true)]
    public class ReportScheduleInterval : PersistBase<ReportScheduleInterval>, INameValueBase<int, string>, IObjectHelper, IComparable<ReportScheduleInterval>
    {
        private int _reportScheduleIntervalNo;
        private string _intervalDescription;

        #region Business Methods

        /// <summary>
        /// Builds the pair with the interval number as key and the description as value; for
        /// example, number 3 with its description gives (3, description). A null description passes
        /// through as a null value.
        /// </summary>
        public Csla.NameValueListBase<int, string>.NameValuePair ToNameValuePair()
        {
            return new Csla.NameValueListBase<int, string>.NameValuePair(_reportScheduleIntervalNo, _intervalDescription);
        }

        /// <summary>
        /// Static, so the rule can be registered without an instance; the override below only
        /// forwards to it. The rule names ReportSchedule and its ExecuteInterval member, with the
        /// IntegrityRule.RI kind.
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
            WORMapperBusinessBase<ReportScheduleInterval>.IMPLEMENT_RELATEDTABLEEX("ReportSchedule", "ExecuteInterval", (Csla.WORMapper.Util.IntegrityRule)Csla.WORMapper.Util.IntegrityRule.RI);
        }

        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }

        /// <summary>
        /// Public constants are compiled into calling code, so a changed value here takes effect
        /// elsewhere only after those callers are rebuilt.
        /// </summary>
        public const int REPORTINTERVALONDEMAND = 0;
        public const int REPORTINTERVALONETIME = 1;
        public const int REPORTINTERVALCUSTOM = 2;
        public const int REPORTINTERVALDAILY = 3;
        public const int REPORTINTERVALWEEKDAY = 4;
        public const int REPORTINTERVALMONTHLY = 5;
        public const int REPORTINTERVALYEARLY = 6;
        public const int REPORTINTERVALSUNDAY = 7;
        public const int REPORTINTERVALMONDAY = 8;
        public const int REPORTINTERVALTUESDAY = 9;
        public const int REPORTINTERVALWEDNESDAY = 10;
        public const int REPORTINTERVALTHURSDAY = 11;
        public const int REPORTINTERVALFRIDAY = 12;
        public const int REPORTINTERVALSATURDAY = 13;
        public const int REPORTINTERVALSEMIMONTHLY = 14;
        public const int REPORTINTERVALHOURLY = 15;
        public const int REPORTINTERVALPLUS5MINS = 16;
        public const int REPORTINTERVALPLUS10MINS = 17;

        public const int CUSTOMDATERANGE_TYPE_BUDGETMONTH = 20;
        public const int CUSTOMDATERANGE_TYPE_HOLIDAY = 20;  

        #endregion

        #region Properties

        /// <summary>
        /// DataObjectField(true, true) marks this as the primary key and an identity column for
        /// data-bound designers. The setter is internal, so outside this assembly the number is
        /// read-only.
        /// </summary>
        [ReadOnly(true)]
        [DataObjectField(true, true)]
        public int ReportScheduleIntervalNo
        {
            get
            {
                return _reportScheduleIntervalNo;
            }
            internal set
            {
                // Skipping equal values keeps the changing and changed notifications from firing
                // when nothing changed. The changing call gets the old value and the same
                // backing-field name the indexer uses.
                if (_reportScheduleIntervalNo != value)
                {
                    OnPropertyChanging("ReportScheduleIntervalNo", _reportScheduleIntervalNo, "_reportScheduleIntervalNo");
                    _reportScheduleIntervalNo = value;
                    OnPropertyChanged("ReportScheduleIntervalNo");
                }
            }
        }

        [ReadOnly(true)]
        public string IntervalDescription
        {
            get
            {
                return _intervalDescription;
            }
            internal set
            {
                if (_intervalDescription != value)
                {
                    OnPropertyChanging("IntervalDescription", _intervalDescription, "_intervalDescription");
                    _intervalDescription = value;
                    OnPropertyChanged("IntervalDescription");
                }
            }
        }

        #endregion

        #region Constructors

        protected ReportScheduleInterval()
        {
        }

        public ReportScheduleInterval(bool startTracking)
            : base(startTracking)
        {
        }

        #endregion

        #region Framework Overrides

        public override object GetPrimaryKeyValue()
        {
            return _reportScheduleIntervalNo;
        }
        /// <summary>
        /// Must return exactly the case string the indexer accepts for the key field, or reading
        /// the key through the indexer throws.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_reportScheduleIntervalNo";
        }
        #endregion

        #region IObjectHelper Indexer for Special Properties
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_reportScheduleIntervalNo":
                        return _reportScheduleIntervalNo;
                    case "_intervalDescription":
                        return _intervalDescription;
                }
                throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
            }
            set
            {
                // A null arriving while IsLoading is ignored, so the field keeps its current
                // value; without this, the (int) cast below would throw NullReferenceException on
                // a null number.
                if ((value == null) && IsLoading)
                {
                    return;
                }
                switch (memberName)
                {
                    case "_reportScheduleIntervalNo":
                        // Unboxing needs a boxed int; a boxed long or short here throws
                        // InvalidCastException.
                        _reportScheduleIntervalNo = (int)value;
                        break;
                    case "_intervalDescription":
                        _intervalDescription = (string)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        #endregion
        #region IComparable<ReportScheduleInterval> Members
        /// <summary>
        /// Returns only -1, 0 or 1, decided by interval number; for example, 3 against 5 gives -1.
        /// A null other throws NullReferenceException.
        /// </summary>
        public int CompareTo(ReportScheduleInterval other)
        {
            int result;
            if (this._reportScheduleIntervalNo == other._reportScheduleIntervalNo)
            {
                // equal
                result = 0;
            }
            else if (this._reportScheduleIntervalNo > other._reportScheduleIntervalNo)
            {
                // greater than
                result = 1;
            }
            else
            {
                // less than
                result = -1;
            }

            return result;
        }
        #endregion  //IComparable<ReportScheduleInterval> Members
    }
}
