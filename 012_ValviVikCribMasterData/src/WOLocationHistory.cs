/*
 * Represents one stay of a work order at a location: the location id, the employee id, and the
 * start and end times. It also keeps read-only copies of the location description and employee
 * name. Each time an id setter changes its value, it calls a private hook that looks up the
 * matching text and stores it in the copy field. DataPortal_Create fills in the current user and
 * current time as defaults and then runs the validation rules. The mapper reads and writes fields
 * by their private field names through the IObjectHelper indexer. IsCurrentLocation is compared
 * against the parent WO returned by GetBaseObject, and is then cached on each history in that WO's
 * list.
 */
using System;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using Csla.Validation;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Properties;

namespace ValviVik.CribMaster.Data
{
	#region Primary Class
	
	[Serializable()]
	[System.ComponentModel.DataObject(true)]
	public class WOLocationHistory : PersistBase<WOLocationHistory>, IObjectHelper, IComparable<WOLocationHistory>
	{	
		#region Memeber Variables & Business Methods
		
		/// <summary>
		/// Lookup helpers, created lazily on first use by EmployeeName and WOLocationName and then
		/// reused for later lookups.
		/// </summary>
		private LightWeightDescription<EMPLOYEE> _employeeDescription;
		private LightWeightDescription<WOLocation> _WOLocationDescription;
		/// <summary>
		/// Cached answer for IsCurrentLocation; null means it has not yet been computed from the
		/// parent WO.
		/// </summary>
		private bool? _IsCurrentLocation = null;

		/// <summary>
		/// Uses the protected constructor directly, so no defaults are stamped and no rules are
		/// checked, unlike an object created through DataPortal_Create.
		/// </summary>
		public static WOLocationHistory NullReference()
		{
			return new WOLocationHistory();
		}

		protected override void DataPortal_Create()
		{
			base.DataPortal_Create();
			// Going through the setter also runs OnEmployeeIdChanged, so WOEmployeeName is filled
			// in here as well.
			this.WOEmployeeId = EMPLOYEE.GetCurrentUserId();
			this.WOLocationStartTime = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;
			// Rules run after the defaults are set, so the broken-rule state reflects them; a
			// still-empty WOLocationId fails StringRequired right away.
			ValidationRules.CheckRules();
		}
		[System.ComponentModel.Browsable(false)]
		public String EmployeeName
		{
			get
			{
				if (_employeeDescription == null)
				{
					_employeeDescription = new LightWeightDescription<EMPLOYEE>("Name");
				}
				return _employeeDescription.GetDescription(_wOEmployeeId);
			}
		}		
		/// <summary>
		/// WOEmployeeName has no setter, so the looked-up name is written to its backing field and
		/// the change is announced by hand.
		/// </summary>
		private void OnEmployeeIdChanged()
		{
			_wOEmployeeName = EmployeeName;
			this.PropertyHasChanged("WOEmployeeName");
		}
		[System.ComponentModel.Browsable(false)]
		public String WOLocationName
		{
			get
			{
				if (_WOLocationDescription == null)
				{
					_WOLocationDescription = new LightWeightDescription<WOLocation>("Description");
				}
				return _WOLocationDescription.GetDescription(_wOLocationId);
			}
		}
		/// <summary>
		/// Same pattern as OnEmployeeIdChanged: copies the location's Description text into the
		/// read-only Description property.
		/// </summary>
		private void OnWOLocationIdChanged()
		{
			_description = WOLocationName;
			this.PropertyHasChanged("Description");
		}

		[System.ComponentModel.Browsable(false)]
		protected override bool IsDirtyLookup
		{
			get
			{
				// True when the record is new and has an employee id, when the location id is
				// empty, or when either id field is dirty. For example, a record just made by
				// DataPortal_Create already has an employee id, so this is true.
				return (IsNew && !String.IsNullOrEmpty(_wOEmployeeId))
					|| String.IsNullOrEmpty(_wOLocationId)
					|| IsDirtyField("_wOEmployeeId")
					|| IsDirtyField("_wOLocationId");
			}
		}

		public Boolean IsCurrentLocation
		{
			get
			{
				if (_IsCurrentLocation == null)
				{
					WO wo = this.GetWO();
					// With no parent WO the answer is false; otherwise it is true when this
					// location id equals the WO's current location id.
					_IsCurrentLocation = wo == null ? false : String.Equals(this.WOLocationId, wo.WOLocationID);
				}
				return (Boolean)_IsCurrentLocation;
			}
			set
			{
				// The first assignment while the cache is still null always counts as a change,
				// even if it matches the computed value.
				if (_IsCurrentLocation != value)
				{
					_IsCurrentLocation = value;
					if (value)
					{
						WO wo = this.GetWO();
						if (wo != null)
						{
							foreach (WOLocationHistory history in wo.WOLocationHistoryList)
							{
								if (history != this)
								{
									// Only the sibling's cache field is cleared, so siblings raise
									// no property-change event of their own.
									history._IsCurrentLocation = false;
								}
							}
						}
					}
					OnPropertyChanged("IsCurrentLocation");
				}
			}
		}

		private WO GetWO()
		{
			return GetBaseObject() as WO;
		}

		public override void Update(TransactionContext transaction)
		{
			base.Update(transaction);
		}
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();

			// These rules are attached by property name, so the names must match the public
			// properties exactly.
			ValidationRules.AddRule(CommonRules.StringRequired, "WOLocationId");
			ValidationRules.AddRule(CommonRules.StringRequired, "WOEmployeeId");
			ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "WONo");
			ValidationRules.AddRule<WOLocationHistory>(EndTimeMustBeLaterThanStartTime, "WOLocationEndTime");
			// Changing the start time also re-runs the rules on WOLocationEndTime, so the end-time
			// check stays current when either time moves.
			ValidationRules.AddDependentProperty("WOLocationStartTime", "WOLocationEndTime");
		}

		protected static bool EndTimeMustBeLaterThanStartTime(WOLocationHistory target, Csla.Validation.RuleArgs e)
		{
			bool retVal = true;
			DateTime? startTime = target.WOLocationStartTime;
			DateTime? endTime = target.WOLocationEndTime;
			// If either time is missing the rule passes. Equal times also pass; only start > end
			// fails, e.g. start 10:00:00 with end 09:59:59.
			if (startTime != null && endTime != null)
			{
				if (startTime.Value > endTime.Value)
				{
					e.Description = Resource.IDS_MSG_ENDTIMEMUSTBELATERTHANSTARTTIME;
					retVal = false;
				}
			}
			return retVal;
		}
		#endregion // Memeber Variables

		#region Fields

		private int _wOLocationHistoryNo;
		private System.Nullable<int> _wONo;
		private System.String _wOLocationId;
		private System.String _wOEmployeeId;
		private System.Nullable<System.DateTime> _wOLocationStartTime;
		private System.Nullable<System.DateTime> _wOLocationEndTime;
		/// <summary>
		/// Only the location lookup or the mapper sets this; there is no public setter.
		/// </summary>
		private System.String _description;
		private System.String _wOEmployeeName;		

		#endregion

		#region Public Properities

		/// <summary>
		/// Marked as the primary key and as an identity column.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		[System.ComponentModel.ReadOnly(true)]
		public int WOLocationHistoryNo
		{
			get{ return _wOLocationHistoryNo; }
			internal set
			{
				if (_wOLocationHistoryNo != value)
				{
					OnPropertyChanging("WOLocationHistoryNo", _wOLocationHistoryNo, "_wOLocationHistoryNo");
					_wOLocationHistoryNo = value;
					OnPropertyChanged("WOLocationHistoryNo");
				}
			}
		}
		[System.ComponentModel.ReadOnly(true)]
		public System.Nullable<int> WONo
		{
			get{ return _wONo; }
			internal set
			{
				if (_wONo != value)
				{
					OnPropertyChanging("WONo", _wONo, "_wONo");
					_wONo = value;
					OnPropertyChanged("WONo");
				}
			}
		}
		[DisplayColumn("Location", 0)]
		public System.String WOLocationId
		{
			get{ return _wOLocationId; }
			set
			{
				if (_wOLocationId != value)
				{
					OnPropertyChanging("WOLocationId", _wOLocationId, "_wOLocationId");
					_wOLocationId = value;
					OnPropertyChanged("WOLocationId");
					OnWOLocationIdChanged();
				}
			}
		}

		[DisplayColumn("Employee", 4)]
		public System.String WOEmployeeId
		{
			get{ return _wOEmployeeId; }
			set
			{
				if (_wOEmployeeId != value)
				{
					OnPropertyChanging("WOEmployeeId", _wOEmployeeId, "_wOEmployeeId");
					_wOEmployeeId = value;
					OnPropertyChanged("WOEmployeeId");
					OnEmployeeIdChanged();
				}
			}
		}
		[DisplayColumn("Start Time", 2)]
		public System.Nullable<System.DateTime> WOLocationStartTime
		{
			get{ return _wOLocationStartTime; }
			set
			{
				if (_wOLocationStartTime != value)
				{
					OnPropertyChanging("WOLocationStartTime", _wOLocationStartTime, "_wOLocationStartTime");
					_wOLocationStartTime = value;
					// The stored value loses its milliseconds, while the inequality check above
					// compares the value as it was passed in, so a value that differs only in
					// milliseconds still counts as a change.
					Utilities.StripMilliseconds(ref _wOLocationStartTime);
					OnPropertyChanged("WOLocationStartTime");
				}
			}
		}
		[DisplayColumn("End Time", 3)]
		public System.Nullable<System.DateTime> WOLocationEndTime
		{
			get{ return _wOLocationEndTime; }
			set
			{
				if (_wOLocationEndTime != value)
				{
					OnPropertyChanging("WOLocationEndTime", _wOLocationEndTime, "_wOLocationEndTime");
					_wOLocationEndTime = value;
					Utilities.StripMilliseconds(ref _wOLocationEndTime);
					OnPropertyChanged("WOLocationEndTime");
				}
			}
		}
		[DisplayColumn("Description", 1)]
		public System.String Description
		{
			get{ return _description; }
		}
		[DisplayColumn("Name", 5)]
		public System.String WOEmployeeName
		{
			get{ return _wOEmployeeName; }
		}

		#endregion

		#region Constructors


		protected WOLocationHistory()
		{
			// prevent direct creation
		}
		#endregion
		
		public override object GetPrimaryKeyValue()
		{			
			// Boxed int that matches the field named by GetPrimaryKeyMember.
			return _wOLocationHistoryNo;		
		
		}
		protected override System.String GetPrimaryKeyMember()
		{
			return "_wOLocationHistoryNo";
		}

		public WOLocationHistory(bool startTracking)
			: base(startTracking) { }
		object IObjectHelper.this[String memberName]
		{
			get
			{
				// Keys are the private field names, the same strings used by GetPrimaryKeyMember
				// and OnPropertyChanging.
				switch(memberName)
				{				
					case "_wOLocationHistoryNo":
						return _wOLocationHistoryNo;									
					case "_wONo":
						return _wONo;									
					case "_wOLocationId":
						return _wOLocationId;									
					case "_wOEmployeeId":
						return _wOEmployeeId;									
					case "_wOLocationStartTime":
						return _wOLocationStartTime;									
					case "_wOLocationEndTime":
						return _wOLocationEndTime;									
					case "_description":
						return _description;									
					case "_wOEmployeeName":
						return _wOEmployeeName;									
					default:
						// this object was created with a version of the object helper that doesn't agree with the mapper.
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			
			}
			set
			{
				// if we are loading and value is null, we are getting nulls back for value type properties because
				// of a left outer join between two tables. It is safe to just skip these members because the object
				// is populated with defaults when created.
				if(value == null && IsLoading)
					return;

				// Each cast must match the field type exactly. A null for _wOLocationHistoryNo
				// outside loading fails on unboxing, while nulls for the nullable and string
				// fields are accepted.
				switch(memberName)
				{				
					case "_wOLocationHistoryNo":
						_wOLocationHistoryNo = (int) value;
						break;				
					case "_wONo":
						_wONo = (System.Nullable<int>) value;
						break;				
					case "_wOLocationId":
						_wOLocationId = (System.String) value;
						break;				
					case "_wOEmployeeId":
						_wOEmployeeId = (System.String) value;
						break;				
					case "_wOLocationStartTime":
						_wOLocationStartTime = (System.Nullable<System.DateTime>) value;
						break;				
					case "_wOLocationEndTime":
						_wOLocationEndTime = (System.Nullable<System.DateTime>) value;
						break;				
					case "_description":
						_description = (System.String) value;
						break;				
					case "_wOEmployeeName":
						_wOEmployeeName = (System.String) value;
						break;				
					default:
						// this object was created with a version of the object helper that doesn't agree with the mapper.
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		#region IComparable Members
		public int CompareTo(WOLocationHistory other)
		{			 
			// Orders by history number ascending. A null other throws when its field is read.
			if(_wOLocationHistoryNo == other._wOLocationHistoryNo)
				return 0;
			else if(_wOLocationHistoryNo > other._wOLocationHistoryNo)
				return 1;
			else
				return -1;
		}

		#endregion
	}

	#endregion // WOLocationHistory

}
