/*
 * Holds a persistent, validated date range record keyed by an integer number, with a range type, a
 * name and begin and end dates, plus static lookups that find the previous, current and next range
 * of a type around a given moment. The property setters raise change notifications, pass the dates
 * through a shared utility, and for range type 20 derive the end date from the begin date. The
 * rules registered in AddBusinessRules fill in default dates from stored ranges of the same type,
 * check that the dates are in order, and query stored rows of that type to reject ranges that
 * overlap or enclose another. The ORMapper reads and writes the fields through the string-keyed
 * indexer, which skips the setters and the rules.
 */
using System;
using System.ComponentModel;

using Csla;
using Csla.Validation;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.NameValueLists;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data
{
	[Serializable()]	
    [DataObject(true)]
	public class CustomDateRange : PersistBase<CustomDateRange>, Wilson.ORMapper.IObjectHelper, IComparable<CustomDateRange>
	{
        #region Data Access
        
        /// <summary>
        /// Gives a new object type 0 through the setter, then runs all registered rules, so the
        /// default-date rule can fill empty dates from the stored type-0 ranges.
        /// </summary>
        protected override void DataPortal_Create()
        {
		    base.DataPortal_Create();
            this.RangeType = 0;
            base.ValidationRules.CheckRules();
        }

        #endregion
        #region Business Methods				
            #region Compare / Hash / Equality				
                /// <summary>
                /// Orders ranges by key number only; dates and names play no part. For example,
                /// keys 5 and 5 give 0, and 7 against 5 gives 1.
                /// </summary>
                public int CompareTo(CustomDateRange other)
                {

                    // Sort order
                    if (_customDateRangeNo== other._customDateRangeNo) return 0;
                    if (_customDateRangeNo > other._customDateRangeNo) return 1;

                    // The only other possibility
                    return -1;
                }
            #endregion

        // Always need a unique key and name
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        [DisplayColumn("ID", 0)]
        public Int32 CustomDateRangeNo
        {
            get { return _customDateRangeNo; }
            // Only code in this assembly can change the key, and notifications are raised only
            // when the value really differs.
            internal set
            {
                if (_customDateRangeNo != value)
                {
                    OnPropertyChanging("CustomDateRangeNo", _customDateRangeNo, "_customDateRangeNo");
                    _customDateRangeNo = value;
                    this.OnPropertyChanged("CustomDateRangeNo");
                }
            }
        }
        
              
        [DisplayColumn("Range Type", 1)]
        public Int32? RangeType
        {
            get
            {
                return _rangeType;
            }
            set
            {
                if (_rangeType != value)
                {
                    OnPropertyChanging("RangeType", _rangeType, "_rangeType");
                    _rangeType = value;
                    this.OnPropertyChanged("RangeType");
                }
            }
        }
        [DisplayColumn("Allow Report Scheduling", 5)]
        [System.ComponentModel.Browsable(true)]
        public Boolean AllowRptScheduling
        {
            get
            {
                this.CanReadProperty("AllowRptScheduling", true);
                // Looks up the CustomDateType whose number equals this range's type, using 0 when
                // the type is unset, and reads that type's scheduling flag byte.
                var value = CustomDateTypeList.GetList().Value(_rangeType.GetValueOrDefault()).AllowRptScheduling;
                // The flag counts as true only when it is exactly 1; null, 0 or any other byte
                // give false.
                return value == 1;
            }
        }
        [DisplayColumn("Range Name", 2)]
        public string RangeName
        {
            get
            {
                return _rangeName;
            }
            set
            {
                if (_rangeName != value)
                {
                    OnPropertyChanging("RangeName", _rangeName, "_rangeName");
                    _rangeName = value;
                    this.OnPropertyChanged("RangeName");
                }
            }
        }
        
        [DisplayColumn("Begin Date", 3)]
        public DateTime? BeginDate
        {
            get
            {
                return _beginDate;
            }
            set
            {
                if (_beginDate != value)
                {
                    OnPropertyChanging("BeginDate", _beginDate, "_beginDate");
                    _beginDate = value;
                    // The field is passed by reference to the utility after assignment and before
                    // notification, so listeners see the adjusted value.
                    ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _beginDate);
                    this.OnPropertyChanged("BeginDate");
                    // This runs after the BeginDate notification, so for type 20 it then sets
                    // EndDate through that property's own setter, which raises EndDate
                    // notifications as well.
                    OnBeginDateChanged();
                }
            }
        }
        [DisplayColumn("End Date", 4)]
        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                if (_endDate != value)
                {
                    OnPropertyChanging("EndDate", _endDate, "_endDate");
                    _endDate = value;
                    ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _endDate);
                    this.OnPropertyChanged("EndDate");
                }
            }
        }
                
              
        /// <summary>
        /// For range type 20 only, this makes the range a single day. A begin at 08:30 on day D
        /// gives an end on day D at 23:59:59. For other types, or when BeginDate is cleared,
        /// EndDate stays as it is.
        /// </summary>
        private void OnBeginDateChanged()
        {
            if (this.RangeType == 20)
            {
                if (this.BeginDate.HasValue)
                {
                    this.EndDate = new DateTime(this.BeginDate.Value.Year, this.BeginDate.Value.Month, this.BeginDate.Value.Day, 23, 59, 59);
                }
            }
        }

        
        
        #endregion
		#region Business Rules

        //start declaration of validation rules for validation mechanism
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The trailing numbers are rule priorities. The required checks and the default-date
            // rule run at 1, date order at 2, and the stored-row queries at 3 to 6, so the queries
            // come after the simpler checks.
            ValidationRules.AddRule<CustomDateRange>(CommonRules.StringRequired, "RangeName", 1);
            ValidationRules.AddRule<CustomDateRange>(CustomRules.ValueRequiredForNullableField<DateTime>, "BeginDate", 1);
            ValidationRules.AddRule<CustomDateRange>(CustomRules.ValueRequiredForNullableField<DateTime>, "EndDate", 1);
            ValidationRules.AddRule<CustomDateRange>(CustomRules.ValueRequiredForNullableField<int>, "RangeType", 1);
            // Because this is attached to RangeType, changing the type can fill an empty BeginDate
            // and EndDate from the stored ranges of the new type.
            ValidationRules.AddRule<CustomDateRange>(ComputeDefaultForRangeType, "RangeType", 1);
            ValidationRules.AddRule<CustomDateRange>(CheckDateOrder, "EndDate", 2);
            ValidationRules.AddRule<CustomDateRange>(CheckOverlappedDates, "BeginDate", 3);
            ValidationRules.AddRule<CustomDateRange>(CheckOverlappedDates, "EndDate", 4);
            ValidationRules.AddRule<CustomDateRange>(CheckOverspannedDates, "BeginDate", 5);
            ValidationRules.AddRule<CustomDateRange>(CheckOverspannedDates, "EndDate", 6);
            // A BeginDate change re-runs the EndDate rules, and the true flag makes the link work
            // in both directions. A RangeType change re-runs the rules of both dates, because the
            // overlap queries filter by type.
            ValidationRules.AddDependentProperty("BeginDate", "EndDate", true);
            ValidationRules.AddDependentProperty("RangeType", "BeginDate", true);
            ValidationRules.AddDependentProperty("RangeType", "EndDate", true);
        }


        /// <summary>
        /// Fails only when both dates are set and the begin is later than the end. Equal dates
        /// pass, and a missing date is left to the required-value rules.
        /// </summary>
        protected static bool CheckDateOrder(CustomDateRange target, RuleArgs e)
        {
            bool retValue = true;
            if (target.BeginDate != null)
            {
                if (target.EndDate != null)
                {
                    if (target.BeginDate > target.EndDate)
                    {
                        e.Description = "The End Date cannot be earlier than the Begin Date";
                        retValue = false;
                    }
                }
            }
            return retValue;
        }

        protected static bool CheckOverlappedDates(CustomDateRange target, RuleArgs e)
        {
            bool retValue = true;
            // Reads whichever date property the rule is attached to, so one method checks
            // BeginDate and EndDate separately.
            DateTime? value = (DateTime?)ReflectHelper.GetPropertyValue(target, e.PropertyName);

            if (value != null && value.HasValue)
            {
                bool overlapped;
                // A stored row overlaps when it has the same type and contains the checked moment,
                // with both bounds inclusive. For example, a stored range of days 1 to 10 matches
                // a check on day 10. An existing object excludes its own key, so it does not match
                // itself.
                if (target.IsNew)
                    overlapped = Count("RANGETYPE={0} AND BEGINDATE <= {1} AND ENDDATE >= {2}"
                        , target.RangeType.GetValueOrDefault(), value, value) > 0;
                else
                    overlapped = Count("RANGETYPE={0} AND BEGINDATE <= {1} AND ENDDATE >= {2} AND CUSTOMDATERANGENO <> {3}"
                        , target.RangeType.GetValueOrDefault(), value, value, target.CustomDateRangeNo) > 0;

                if (overlapped)
                {
                    e.Description = string.Format("The value of '{0}' causes an overlap with an existing Date Range", e.PropertyName);
                    // Stops this property's remaining lower-priority rules, so the span check on
                    // the same property adds no second message.
                    e.StopProcessing = true;
                    retValue = false;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Never fails and only fills in defaults. If BeginDate is empty and the type is not 20,
        /// BeginDate becomes one day after the latest stored EndDate of that type, and an empty
        /// EndDate becomes one day after that, keeping the time of day. For example, a latest end
        /// of day D at 23:59:59 gives a begin of D+1 and an end of D+2, both at 23:59:59. With no
        /// stored range of the type, both dates stay empty.
        /// </summary>
        protected static bool ComputeDefaultForRangeType(CustomDateRange target, RuleArgs e)
        {
            bool retValue = true;

            int rangeType = target.RangeType.GetValueOrDefault();
            // No default for this range type
            if (rangeType == 20) return retValue;

            if (target.BeginDate == null)
            {
                DateTime? maxEndDate = Max<DateTime>("EndDate", "RANGETYPE={0}", rangeType);

                if (maxEndDate != null)
                {
                    target.BeginDate = maxEndDate.Value.AddDays(1);

                    if (target.EndDate == null)
                        target.EndDate = target.BeginDate.Value.AddDays(1);
                }
            }
            return retValue;
        }

        /// <summary>
        /// Catches a stored range that lies entirely inside this one, which touches neither
        /// endpoint and so escapes the overlap check. For example, a new range of days 1 to 20
        /// fails against a stored range of days 5 to 10. This runs only when both dates are set.
        /// </summary>
        protected static bool CheckOverspannedDates(CustomDateRange target, RuleArgs e)
        {
            bool retValue = true;

            if (target.BeginDate != null)
            {
                if (target.EndDate != null)
                {
                    bool overlapped;

                    if (target.IsNew)
                        overlapped = Count("RANGETYPE={0} AND BEGINDATE >= {1} AND ENDDATE <= {2}"
                            , target.RangeType.GetValueOrDefault(), target.BeginDate, target.EndDate) > 0;
                    else
                        overlapped = Count("RANGETYPE={0} AND BEGINDATE >= {1} AND ENDDATE <= {2}  AND CUSTOMDATERANGENO <> {3}"
                            , target.RangeType.GetValueOrDefault(), target.BeginDate, target.EndDate, target.CustomDateRangeNo) > 0;

                    if (overlapped)
                    {
                        e.Description = "The date range spans over an existing DateRange(s)";
                        retValue = false;
                    }
                }
            }
            return retValue;
        }

        #endregion
        #region Custom Methods

        /// <summary>
        /// Parameter block used for both input and output by the three lookups: callers set
        /// RangeType and optionally Now, and each lookup writes FromDate, ToDate and RangeName, or
        /// sets them to empty and null when nothing matches.
        /// </summary>
        public class DateRangeArgs
        {
            public string RangeName { get; set; }
            public DateTime? FromDate { get; set; }
            public DateTime? ToDate { get; set; }
            public DateTime Now { get; set; }
            public Int32? RangeType { get; set; }
            public DateRangeArgs() 
            {
                // Now starts as the library's current time, and callers may overwrite it to look
                // around another moment.
                this.Now = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;
                this.RangeType = 0;
            }
        }

        /// <summary>
        /// Finds the latest range of the type that has already ended. Types 20 and above are
        /// reduced by 20, so type 23 queries type 3. Ranges that began at or before Now are listed
        /// newest first; the newest is used unless it is still running, in which case the second
        /// one is used.
        /// </summary>
        public static void GetLastCustomRangeDates(DateRangeArgs args)
        {
            int testRangeType = args.RangeType.GetValueOrDefault();
            // A null RangeType compares false here, leaving the type at 0.
            if (args.RangeType >= 20)
                testRangeType = (args.RangeType.GetValueOrDefault() - 20);
            CustomDateRange customRange = null;

            var customRangeCollection = GetReadOnlyList("RangeType = {0} AND BeginDate <= {1}", "BeginDate DESC", 2, 1, testRangeType, args.Now);

            if (customRangeCollection.Count > 0)
            {
                customRange = customRangeCollection[0];
                // The newest range is still running when it ends at or after Now; with no second
                // row, nothing is returned.
                if (customRange.EndDate >= args.Now)
                {
                    if (customRangeCollection.Count > 1)
                    {
                        customRange = customRangeCollection[1];
                    }
                    else
                    {
                        customRange = null;
                    }
                }
            }

            if (customRange != null)
            {
                args.FromDate = customRange.BeginDate;
                args.ToDate = customRange.EndDate;
                args.RangeName = customRange.RangeName;
            }
            else
            {
                args.RangeName = string.Empty;
                args.FromDate = null;
                args.ToDate = null;
            }
        }

        /// <summary>
        /// Finds the range of exactly args.RangeType that contains Now, with both ends inclusive,
        /// taking the earliest begin if several match. Unlike the other two lookups, the type is
        /// not reduced by 20.
        /// </summary>
        public static void GetThisCustomRangeDates(DateRangeArgs args)
        {
            CustomDateRange customRange = null;
                customRange = GetFirst("RangeType = {0} AND BeginDate <= {1} AND EndDate >= {1}", "BeginDate ASC", args.RangeType, args.Now);
            // Only type 20 gets a second query, a fallback to a type-0 range that contains Now.
            if (customRange == null && args.RangeType == 20)
                customRange = GetFirst("RangeType = 0 AND BeginDate <= {1} AND EndDate >= {1}", "BeginDate ASC", args.RangeType, args.Now);

            if (customRange != null)
            {
                args.FromDate = customRange.BeginDate;
                args.ToDate = customRange.EndDate;
                args.RangeName = customRange.RangeName;
            }
            else
            {
                args.RangeName = string.Empty;
                args.FromDate = null;
                args.ToDate = null;
            }
        }

        /// <summary>
        /// Finds the earliest range of the type, reduced by 20 for types 20 and above, that begins
        /// at or after Now. A range that begins exactly at Now counts as the next one; a range
        /// already running does not.
        /// </summary>
        public static void GetNextCustomRangeDates(DateRangeArgs args)
        {
            int rangeType = args.RangeType.GetValueOrDefault();
            if (args.RangeType >= 20)
                rangeType = args.RangeType.GetValueOrDefault() - 20;

            CustomDateRange customRange = GetFirst("RangeType = {0} AND BeginDate >= {1}", "BeginDate ASC", rangeType, args.Now);

            if (customRange != null)
            {
                args.FromDate = customRange.BeginDate;
                args.ToDate = customRange.EndDate;
                args.RangeName = customRange.RangeName;
            }
            else
            {
                args.RangeName = string.Empty;
                args.FromDate = null;
                args.ToDate = null;
            }
        }

        #endregion
        #region Object Factory Methods

        protected CustomDateRange(){}
        
        /// <summary>
        /// Initializes a new CustomDateRange object with the supplied initial
        /// parameters 
        /// </summary>
		public CustomDateRange(Boolean startTracking)
			: base(startTracking)
		{
			/* Do not add any specified code in this constructor.  This constructor is used to fetch data from
            the database. If any specified code is added to this constructor it will be executed each time the
            object is fetched from persistent storage. Instead add the intended code to the default constructor
            (the one without parameters).*/
        }

		/// <summary>
		/// Returns the key field, which GetPrimaryKeyMember names by the same string that the
		/// indexer uses as its case label.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return _customDateRangeNo;
		}
		
		protected override string GetPrimaryKeyMember()
		{
			return "_customDateRangeNo";
		}
		#endregion
		#region Field Declaration
		private Int32 _customDateRangeNo;
		private Int32? _rangeType;
		private String _rangeName;
		private DateTime? _beginDate;
		private DateTime? _endDate;
		#endregion
		#region Persistance Methods
        #region Object Life

        #endregion
		#region Mapping Methods
		/// <summary>
		/// Gives the ORMapper direct access to each field by name, skipping notifications and
		/// rules. Any name not listed throws, so a new mapped field needs a case in both the getter
		/// and the setter.
		/// </summary>
		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{

					case "_customDateRangeNo":
						return _customDateRangeNo;
					case "_rangeType":
						return _rangeType;
					case "_rangeName":
						return _rangeName;
					case "_beginDate":
						return _beginDate;
					case "_endDate":
						return _endDate;

					default:
						throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}",memberName));
				}
			}
			set
			{
				// While loading, a null value leaves the field at its current value instead of
				// being cast. Outside loading, null for the key throws when it is unboxed to
				// Int32.
				if (value == null && IsLoading) return; 
				switch (memberName)
				{

					case "_customDateRangeNo":
						_customDateRangeNo = (Int32)value;
                        break;
                        
					case "_rangeType":
						_rangeType = (Int32?)value;
                        break;
                        
					case "_rangeName":
						_rangeName = (String)value;
                        break;
                        
					case "_beginDate":
						_beginDate = (DateTime?)value;
                        break;
                        
					case "_endDate":
						_endDate = (DateTime?)value;
                        break;

                    default:
						throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}",memberName));
				}
			}
		}
		
		#endregion
        #region New Object

        #endregion
		#endregion
    }
}
