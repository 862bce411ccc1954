using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using System.ComponentModel;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Properties;
using ValviVik.CribMaster.Data.Util;
using System.Data.SqlClient;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Business object for one gauge or inspected tool, keyed by ItemNumber. Changes to the
	/// schedule fields listed in _calibrationProps trigger calibration reprocessing after a save.
	/// </summary>
	[Serializable]
	[System.ComponentModel.DataObject()]
	public class InventryGauge : PersistBase<InventryGauge>, IObjectHelper, IComparable<InventryGauge>
	{
		#region Business Methods

		private string _itemNumber;
		private string _gaugeType;
		private string _manufacturer;
		private string _model;
		private Nullable<Int16> _certifyInterval;
		private Nullable<int> _usageBeforeNextCertify;
		private Nullable<Int16> _reminderDays;
		private Nullable<decimal> _certifyCost;
		private Nullable<Int16> _certifyAverageTime;
		private string _certifyStandards;
		private string _certifyNotes;
		private Nullable<int> _calibrationReferenceID;
		private Nullable<Int16> _certifyIntervalType;
		private Nullable<int> _maxInactiveDays;

		/// <summary>
		/// These are backing-field names, not property names, and they must match the member names
		/// used by IObjectHelper and IsDirtyProperty. A field missing from this list will not
		/// trigger reprocessing when it changes.
		/// </summary>
		private static string[] _calibrationProps = new string[] { "_certifyInterval", "_usageBeforeNextCertify", "_certifyIntervalType", "_maxInactiveDays" };

		protected override void DataPortal_Create()
		{
			base.DataPortal_Create();

			//set defaults
			this.ReminderDays = (short)0;
			// Decimal.Round(0.0M, 1) is zero with one decimal place. The value is zero either way.
			this.CertifyCost = Decimal.Round(0.0M, 1);
			this.CertifyAverageTime = (short)0;
			// New records start as a plain gauge. IsInspectedToolGaugeType switches this between
			// "Gauge" and "Inspected Tool".
			this.GaugeType = "Gauge";	
		}

		#region CalibrationReference Property

		private static DependencyPropertyInfo<CalibrationReference, Nullable<int>> CalibrationReferenceObjectProperty = (DependencyPropertyInfo<CalibrationReference, Nullable<int>>)RegisterProperty<CalibrationReference>(
			new DependencyPropertyInfo<CalibrationReference, Nullable<int>>("CalibrationReferenceObject", "CalibrationReferenceID"));

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public CalibrationReference CalibrationReferenceObject
		{
			get { return GetDependencyProperty<CalibrationReference, Nullable<int>>(CalibrationReferenceObjectProperty, this.CalibrationReferenceID); }
			set
			{
				Nullable<int> id;
				SetDependencyProperty<CalibrationReference, Nullable<int>>(CalibrationReferenceObjectProperty, value, out id);
				this.CalibrationReferenceID = id;
			}
		}

		#endregion

		public bool IsInspectedToolGaugeType
		{
			// The comparison ignores case, so any stored casing of "inspected tool" counts. A null
			// or any other text reads as a gauge.
			get { return this.GaugeType != null && this.GaugeType.ToUpperInvariant() == "INSPECTED TOOL";  }
			set
			{
				// The setter only writes GaugeType when the value actually changes, so re-setting
				// the same value does not mark the object dirty.
				if (value != this.IsInspectedToolGaugeType)
				{
					this.GaugeType = value ? "Inspected Tool" : "Gauge";
					// This raises a notification for the derived property as well, because
					// bindings watching it are not told by the GaugeType change alone.
					this.PropertyHasChanged("IsInspectedToolGaugeType");
				}
			}

		}

		public string GetPermissionCategory()
		{
			return InventryGauge.GetPermissionCategory(this.IsInspectedToolGaugeType);
		}

		public static string GetPermissionCategory(bool bInspectedTool)
		{
			if (bInspectedTool)
			{
				return "Inspected Tool";
			}
			else
			{
				return "Gauge";
			}
		}

		/// <summary>
		/// If a reference already exists, it is replaced with a clone for create rather than
		/// edited, so each call starts a new reference record. When there is no reference yet, a
		/// new child starts at revision 0. Either way the creation date is stamped with the current
		/// time.
		/// </summary>
		public void AddCalibrationReference()
		{
			if( CalibrationReferenceObject != null )
			{
				// A gauge can only have one CalibrationReference.
				CalibrationReferenceObject = CalibrationReferenceObject.CloneForCreate();
			}
			else
			{
				this.CalibrationReferenceObject = CalibrationReference.CreateChild();
				CalibrationReferenceObject.Revision = 0;
			}

			CalibrationReferenceObject.CreationDate = Csla.WORMapper.Util.DateTimeHelper.Now;

		}

		#region Check calibration schedule field changed

		/// <summary>
		/// This returns true as soon as any listed schedule field is dirty. It depends on
		/// dirty-field tracking still being intact when OnSelfSaved runs.
		/// </summary>
		protected bool IsCalibrationScheduleChanged()
		{
			foreach (string fieldName in _calibrationProps)
			{
				if (this.IsDirtyProperty(fieldName))
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Save

		/// <summary>
		/// Try to go to DB to handle calibrationReference FK field
		///  
		/// </summary>		
		public override void Update(TransactionContext transaction)
		{
			// The reference is captured before the first save, because only a loaded, non-null
			// reference needs the second pass. FieldExists avoids lazily loading the reference
			// just to test it.
			CalibrationReference calibRef = null;

			// Field exists && not null
			if (FieldManager.FieldExists(CalibrationReferenceObjectProperty) && CalibrationReferenceObject != null)
			{
				calibRef = CalibrationReferenceObject;
			}

			// normal save at first
			base.Update(transaction);

			// try to go back DB to handle FK for calibrationReference			
			if (calibRef != null)
			{
				// The reference's ID may only be known after the first save has written it. The
				// second Update then stores that ID as the gauge's foreign key within the same
				// transaction.
				CalibrationReferenceID = calibRef.CalibrationReferenceID;
				base.Update(transaction);
			
			}
		}


		/// <summary>
		/// The foreign key check is allowed to pass when the key matches the reference being saved
		/// in the same transaction, because that row may not be visible yet. Any other missing key
		/// is handled by the base rules.
		/// </summary>
		protected override bool OnMissingForeignKey(ReferentialIntegrityRule rule, object key)
		{
			// If the rule being checked is for CalibrationReferenceID and it points to InventryGauge and Object exists and ID matches
			if (rule.ForeignColumnName == "CalibrationReferenceID" && rule.ForeignKeyTable.Equals("InventryGauge", StringComparison.OrdinalIgnoreCase) && CalibrationReferenceObject != null)
			{
				if (CalibrationReferenceObject.CalibrationReferenceID.Equals(key))
				{
					return true;
				}
			}
			// Otherwise pass call to base calss
			return base.OnMissingForeignKey(rule, key);
		}

		protected override void OnSelfSaved(TransactionContext transaction)
		{
			if (this.IsCalibrationScheduleChanged())
			{
				// Reprocessing is queued only when a schedule field changed, and it is keyed by
				// this item number. The zero arguments carry no quantity or amount.
				MarkProcessingNeededFunctions.MarkProcessingNeeded(ValviVik.CribMaster.Data.Util.ProcessingCodes.RecomputeCalDateByItem, 0,0, 0.0,this.ItemNumber);
			}
		}

		/// <summary>
		/// This marks the object as existing and dirty, so the next save updates the row instead of
		/// inserting it. Rules are rechecked for the new state.
		/// </summary>
		public void MarkOldInvGauge()
		{
			MarkOld();
			MarkDirty();
			this.RecheckRules();
		}
		#endregion

		#region Business Rules
		/// <summary>
		/// Adds the business rules.
		/// </summary>
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<Int16>, new CommonRules.IntegerMinValueRuleArgs("CertifyInterval", 0));
			ValidationRules.AddRule<InventryGauge>(MaxCertifyIntervalForType, "CertifyInterval");
			// Changing the interval unit re-runs the interval rules, because the allowed maximum
			// depends on the unit.
			ValidationRules.AddDependentProperty("CertifyIntervalType", "CertifyInterval");
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("UsageBeforeNextCertify", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<Int16>, new CommonRules.IntegerMinValueRuleArgs("ReminderDays", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<Int16>, new CommonRules.IntegerMinValueRuleArgs("CertifyAverageTime", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("MaxInactiveDays", 0));
			// MaxInactiveDays must be within 0..3650 when it is set. A null value passes both
			// rules.
			ValidationRules.AddRule(CustomRules.NullableIntegerMaxValue<int>, new CommonRules.IntegerMaxValueRuleArgs("MaxInactiveDays", 3650));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<decimal>, new CommonRules.IntegerMinValueRuleArgs("CertifyCost", 0));
		}

		protected static bool MaxCertifyIntervalForType(InventryGauge target, RuleArgs e)
		{
			return MaxCertifyIntervalForType(target.CertifyInterval, target.CertifyIntervalType, e);
		}
		/// <summary>
		/// The maximum depends on the unit. Types 0 and 3 allow up to 3650, type 1 up to 120, and
		/// type 2 up to 10. For example, an interval of 150 fails under type 1 but passes under
		/// type 0. A null interval, a null type or any other type skips the limit.
		/// </summary>
		public static bool MaxCertifyIntervalForType(Nullable<int> CertifyInterval, Nullable<Int16> CertifyIntervalType, RuleArgs e)
		{
			bool bRet = true;
			if (CertifyInterval != null)
			{
				int maxValWithUnits = -1;
				if ((CertifyIntervalType == 0) || (CertifyIntervalType == 3))
					maxValWithUnits = 3650;
				else if (CertifyIntervalType == 1)
					maxValWithUnits = 120;
				else if (CertifyIntervalType == 2)
					maxValWithUnits = 10;
				if (maxValWithUnits > 0 && CertifyInterval.Value > maxValWithUnits)
				{
					e.Description = String.Format(Resource.IDS_MAXVALUERULE, Csla.Validation.RuleArgs.GetPropertyName(e), maxValWithUnits);
					bRet = false;
				}
			}
			return bRet;
		}

		#endregion

		#endregion

		#region Factory Methods

		protected InventryGauge()
		{
		}

		#endregion

		#region IDataNode Members

		public override object GetPrimaryKeyValue()
		{
			return this._itemNumber;
		}

		protected override string GetPrimaryKeyMember()
		{
			return "_itemNumber";
		}

		#endregion

		#region Mapping Methods

		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_itemNumber":
						return _itemNumber;
					case "_gaugeType":
						return _gaugeType;
					case "_manufacturer":
						return _manufacturer;
					case "_model":
						return _model;
					case "_certifyInterval":
						return _certifyInterval;
					case "_usageBeforeNextCertify":
						return _usageBeforeNextCertify;
					case "_reminderDays":
						return _reminderDays;
					case "_certifyCost":
						return _certifyCost;
					case "_certifyAverageTime":
						return _certifyAverageTime;
					case "_certifyStandards":
						return _certifyStandards;
					case "_certifyNotes":
						return _certifyNotes;
					case "_calibrationReferenceID":
						return _calibrationReferenceID;
					case "_certifyIntervalType":
						return _certifyIntervalType;
					case "_maxInactiveDays":
						return _maxInactiveDays;
					default:
						// Every mapped field needs a case in both the get and set switches. An
						// unmapped name throws an exception instead of being ignored.
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// Null values read during loading are skipped, so fields keep their defaults. This
				// also avoids casting null into non-nullable fields.
				if (value == null && IsLoading)
				{
					// This is a null save
					return;
				}
				switch (memberName)
				{
					case "_itemNumber":
						_itemNumber = (string)value; break;
					case "_gaugeType":
						_gaugeType = (string)value; break;
					case "_manufacturer":
						_manufacturer = (string)value; break;
					case "_model":
						_model = (string)value; break;
					case "_certifyInterval":
						_certifyInterval = (Nullable<Int16>)value; break;
					case "_usageBeforeNextCertify":
						_usageBeforeNextCertify = (Nullable<int>)value; break;
					case "_reminderDays":
						_reminderDays = (Nullable<Int16>)value; break;
					case "_certifyCost":
						_certifyCost = (Nullable<decimal>)value; break;
					case "_certifyAverageTime":
						_certifyAverageTime = (Nullable<Int16>)value; break;
					case "_certifyStandards":
						_certifyStandards = (string)value; break;
					case "_certifyNotes":
						_certifyNotes = (string)value; break;
					case "_calibrationReferenceID":
						_calibrationReferenceID = (Nullable<int>)value; break;
					case "_certifyIntervalType":
						_certifyIntervalType = (Nullable<Int16>)value; break;
					case "_maxInactiveDays":
						_maxInactiveDays = (Nullable<int>)value; break;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		#endregion

		#region IComparable<InventryGauge> Members

		public int CompareTo(InventryGauge other)
		{
			// Ordering is by item number using the default culture-sensitive string comparison.
			// other must not be null.
			return (string.Compare(this._itemNumber, other._itemNumber));
		}

		#endregion

		#region Public Properties

		[System.ComponentModel.DataObjectField(true, false)]
		public string ItemNumber
		{
			get
			{
				return _itemNumber;
			}
			set
			{
				if (_itemNumber != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
					_itemNumber = value;
					this.OnPropertyChanged("ItemNumber");
				}
			}
		}

		public string GaugeType
		{
			get
			{
				return _gaugeType;
			}
			set
			{
				if (_gaugeType != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("GaugeType", _gaugeType, "_gaugeType");
					_gaugeType = value;
					this.OnPropertyChanged("GaugeType");
				}
			}
		}

		
		public string Manufacturer
		{
			get
			{
				return _manufacturer;
			}
			set
			{
				if (_manufacturer != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("Manufacturer", _manufacturer, "_manufacturer");
					_manufacturer = value;
					this.OnPropertyChanged("Manufacturer");
				}
			}
		}

		public string Model
		{
			get
			{
				return _model;
			}
			set
			{
				if (_model != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("Model", _model, "_model");
					_model = value;
					this.OnPropertyChanged("Model");
				}
			}
		}

		public Nullable<Int16> CertifyInterval
		{
			get
			{
				return _certifyInterval;
			}
			set
			{
				if (_certifyInterval != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("CertifyInterval", _certifyInterval, "_certifyInterval");
					_certifyInterval = value;
					this.OnPropertyChanged("CertifyInterval");
				}
			}
		}
		public Nullable<int> UsageBeforeNextCertify
		{
			get
			{
				return _usageBeforeNextCertify;
			}
			set
			{
				if (_usageBeforeNextCertify != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("UsageBeforeNextCertify", _usageBeforeNextCertify, "_usageBeforeNextCertify");
					_usageBeforeNextCertify = value;
					this.OnPropertyChanged("UsageBeforeNextCertify");
				}
			}
		}
		public Nullable<Int16> ReminderDays
		{
			get
			{
				return _reminderDays;
			}
			set
			{
				if (_reminderDays != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("ReminderDays", _reminderDays, "_reminderDays");
					_reminderDays = value;
					this.OnPropertyChanged("ReminderDays");
				}
			}
		}
		public Nullable<decimal> CertifyCost
		{
			get
			{
				return _certifyCost;
			}
			set
			{
				if (_certifyCost != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("CertifyCost", _certifyCost, "_certifyCost");
					_certifyCost = value;
					this.OnPropertyChanged("CertifyCost");
				}
			}
		}
		public Nullable<Int16> CertifyAverageTime
		{
			get
			{
				return _certifyAverageTime;
			}
			set
			{
				if (_certifyAverageTime != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("CertifyAverageTime", _certifyAverageTime, "_certifyAverageTime");
					_certifyAverageTime = value;
					this.OnPropertyChanged("CertifyAverageTime");
				}
			}
		}
		public string CertifyStandards
		{
			get
			{
				return _certifyStandards;
			}
			set
			{
				if (_certifyStandards != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("CertifyStandards", _certifyStandards, "_certifyStandards");
					_certifyStandards = value;
					this.OnPropertyChanged("CertifyStandards");
				}
			}
		}
		public string CertifyNotes
		{
			get
			{
				return _certifyNotes;
			}
			set
			{
				if (_certifyNotes != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("CertifyNotes", _certifyNotes, "_certifyNotes");
					_certifyNotes = value;
					this.OnPropertyChanged("CertifyNotes");
				}
			}
		}
		
		public Nullable<int> CalibrationReferenceID
		{
			get
			{
				return _calibrationReferenceID;
			}
			set
			{
				if (_calibrationReferenceID != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("CalibrationReferenceID", _calibrationReferenceID, "_calibrationReferenceID");
					_calibrationReferenceID = value;
					this.OnPropertyChanged("CalibrationReferenceID");
				}
			}
		}

		public Nullable<Int16> CertifyIntervalType
		{
			get
			{
				return _certifyIntervalType;
			}
			set
			{
				if (_certifyIntervalType != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("CertifyIntervalType", _certifyIntervalType, "_certifyIntervalType");
					_certifyIntervalType = value;
					this.OnPropertyChanged("CertifyIntervalType");
				}
			}
		}
		public Nullable<int> MaxInactiveDays
		{
			get
			{
				return _maxInactiveDays;
			}
			set
			{
				if (_maxInactiveDays != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("MaxInactiveDays", _maxInactiveDays, "_maxInactiveDays");
					_maxInactiveDays = value;
					this.OnPropertyChanged("MaxInactiveDays");
				}
			}
		}
		#endregion
	}
}
