using System;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using System.ComponentModel;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Item Limit.
	///
	/// Contains the methods, properties and data for ITEMLIMIT class.
	/// </summary>
	/// <remarks>
	/// _ItemLimitOption == 0/1: Aggregate limits for a set of employees for a particular item (0) or limit applies to indvidual employees within that group (1).
	///	_ItemLimitOption  = 0, then   @ItemLimit    relate to PLAN for ENTIRE GROUP
	///	_ItemLimitOption  = 1, then   @ItemLimit    relate to INDIVIDUAL in GROUP
	/// </remarks>
	[Serializable()]
	[DataObject(true)]
	public class ITEMLIMIT : PersistBase<ITEMLIMIT>, IDeferredDelete, IItemLimit, IObjectHelper, IComparable<ITEMLIMIT>
	{
		///<summary>
		/// Checks to determine if the item should be deleted. Conditions: If the _itemLimit and _itmLimInt are null.
		///</summary>
		///<returns>False OR True</returns>
		public bool ShouldIBeDeleted()
		{
			// True only when both limit and days are null. A zero counts as data, so a limit of 0
			// keeps the row.
			if (!ItemLimit.HasValue)
				if (!ItemLimitInterval.HasValue)
					return true;

			return false;
		}
		/// <summary>
		/// Defers deletion of item limit.
		/// </summary>
		public bool DeferredDelete
		{
			get { return GetProperty(DeferredDeleteProperty); }
			set { SetProperty(DeferredDeleteProperty, value); }
		}
		/// <summary>
		/// Sets the child class foreign key to the parent class primary key.
		/// </summary>
		/// <param name="child"></param>
		public override void SetChildForeignKey(ISimpleTransaction child)
		{
			// Base linking runs first. Then an EmployeeCraft child picks up this craft code, so
			// its foreign key matches this row's CraftCode.
			base.SetChildForeignKey(child);
			EmployeeCraft employeeCraft = child as EmployeeCraft;
			if (employeeCraft != null)
				employeeCraft.CraftCode = this.CraftCode;
		}
		/// <summary>
		/// Gets the Employee Craft List for assigning Item Limits.
		/// </summary>
		public WORMapperBusinessListBase<EmployeeCraft> EmployeeCraftList
		{
			get
			{
				WORMapperBusinessListBase<EmployeeCraft> list = ReadProperty(EmployeeCraftListProperty);
				// The list is loaded lazily, once per instance, filtered by the current CraftCode.
				// If CraftCode changes later, the cached list is not reloaded.
				if (list == null)
				{
					list = WORMapperBusinessBase<EmployeeCraft>.GetList("CRAFTCODE={0}", string.Empty, CraftCode);
					LoadProperty<WORMapperBusinessListBase<EmployeeCraft>>(EmployeeCraftListProperty, list);
				}
				return list;
			}
		}

		#region Business Rules

		/// <summary>
		/// Add the Model/Property Validation Rules for the business object.
		/// </summary>
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();

			// The minimum of 0 applies only when a value is present. Null passes, and the paired
			// required rules handle it.
			ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new Csla.Validation.CommonRules.MinValueRuleArgs<int>("ItemLimit", 0));
			ValidationRules.AddRule<ITEMLIMIT>(CheckLimitRequired, "ItemLimit");

			ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new Csla.Validation.CommonRules.MinValueRuleArgs<int>("ItemLimitInterval", 0));
			ValidationRules.AddRule<ITEMLIMIT>(CheckDaysRequired, "ItemLimitInterval");

			ValidationRules.AddRule<ITEMLIMIT>(GroupRequired, "ItemLimitOption");



			// Changing either value re-runs GroupRequired, since that rule depends on whether a
			// limit is present.
			ValidationRules.AddDependentProperty("ItemLimit", "ItemLimitOption");
			ValidationRules.AddDependentProperty("ItemLimitInterval", "ItemLimitOption");

			// The third argument makes this dependency two-way. Editing either the limit or the
			// days re-runs the rules on both, so the paired "required" errors appear and clear
			// together.
			ValidationRules.AddDependentProperty("ItemLimit", "ItemLimitInterval", true);

			// DeferredDelete suppresses the required checks. Changing it re-runs the limit, days
			// and option rules, so stale errors clear once the row is marked for deletion.
			ValidationRules.AddDependentProperty("DeferredDelete", "ItemLimit");
			ValidationRules.AddDependentProperty("DeferredDelete", "ItemLimitInterval");
			ValidationRules.AddDependentProperty("DeferredDelete", "ItemLimitOption");
		}

		/// <summary>
		/// Check if days is required.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		protected static bool CheckDaysRequired(ITEMLIMIT target, Csla.Validation.RuleArgs e)
		{
			bool result = true;
			// A limit without days is invalid unless the row is marked for deferred delete. Both
			// null is valid, because ShouldIBeDeleted treats that row as empty.
			if (target.ItemLimit.HasValue)
				if (!target.ItemLimitInterval.HasValue && !target.DeferredDelete)
					result = CustomRules.ValueRequiredForNullableField<int>(target, e);

			return result;
		}

		/// <summary>
		/// Check if Limit is required.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		protected static bool CheckLimitRequired(ITEMLIMIT target, Csla.Validation.RuleArgs e)
		{
			bool result = true;
			// This mirrors CheckDaysRequired: days without a limit is an error. Together the two
			// rules require a limit and a day count to be set together or left empty together.
			if (!target.ItemLimit.HasValue)
				if (target.ItemLimitInterval.HasValue && !target.DeferredDelete)
					result = CustomRules.ValueRequiredForNullableField<int>(target, e);

			return result;
		}

		/// <summary>
		/// Indicates whether or not a group is required.
		/// </summary>
		protected static bool GroupRequired(ITEMLIMIT target, Csla.Validation.RuleArgs e)
		{
			bool result = true;


			// Have to indicate an option and have to have data.
			if (target.ItemLimitOption.GetValueOrDefault() != 0)
			{
				if (target._itemLimit != null)
				{
					if (!target.DeferredDelete)
					{
						// Need to check the parent to see if this item has a group.
						var item = target.GetAncestor(typeof(INVENTRY)) as INVENTRY;

						// If the limit is not under an INVENTRY, the rule passes. There is no
						// parent to check.
						if (item != null)
							if (string.IsNullOrEmpty(item.ItemClass))
							{
								e.Description = string.Format("Item '{0}' does not have a group assigned to it", item.ItemNumber);
								result = false;
							}
					}
				}
			}
			return result;
		}
		#endregion

		#region IItemLimit

		#region Properties

		int? IItemLimit.Limit
		{
			get { return ItemLimit; }
			set { ItemLimit = value; }
		}
		int? IItemLimit.Days
		{
			get { return ItemLimitInterval; }
			set { ItemLimitInterval = value; }
		}
		WORMapperBusinessListBase<EmployeeCraft> IItemLimit.EmployeeCraftList
		{
			get { return EmployeeCraftList; }
		}
		bool IItemLimit.HaveData
		{
			// This is the inverse of ShouldIBeDeleted. It reports data when either the limit or
			// the days is set.
			get { return !ShouldIBeDeleted(); }
		}

		bool IItemLimit.ItemLimitOption
		{
			// Any nonzero option byte counts as true; null and 0 count as false. Setting it always
			// stores exactly 0 or 1.
			get { return ItemLimitOption.GetValueOrDefault() != 0; }
			set { ItemLimitOption = (byte)(value ? 1 : 0); }
		}

		#endregion

		#endregion

		#region Primitive/Complex Properties with private data storage (_ItemLimitNo)
		
		private int _itemLimitNo; 
		/// <summary>
		/// primary key for ITEMLIMIT.
		/// </summary>
		/// <value>ItemLimitNo.</value>
		[DataObjectField(true, true)]
		[ReadOnly(true)]
		public int ItemLimitNo
		{
			get { return _itemLimitNo; }
			internal set
			{
				// The change notifications fire only on a real change. Setting the same value does
				// not mark the object dirty.
				if (_itemLimitNo != value)
				{
					OnPropertyChanging("ItemLimitNo", _itemLimitNo, "_itemLimitNo");
					_itemLimitNo = value;
					OnPropertyChanged("ItemLimitNo");
				}
			}
		}
		
		#endregion
		
		#region Primitive/Complex Properties with private data storage (_CraftCode)
		
		private string _craftCode; 
		/// <summary>
		/// Craft Code.
		/// </summary>
		/// <value>CraftCode.</value>
		[DisplayColumn("Craft Code", 0)]
		public string CraftCode
		{
			get { return _craftCode; }
			set
			{
				if (_craftCode != value)
				{
					OnPropertyChanging("CraftCode", _craftCode, "_craftCode");
					_craftCode = value;
					OnPropertyChanged("CraftCode");
				}
			}
		}
		
		#endregion
		
		#region Primitive/Complex Properties with private data storage (_ItemNumber)
		
		private string _itemNumber; 
		/// <summary>
		/// Item Number.
		/// </summary>
		/// <value>ItemNumber.</value>
		public string ItemNumber
		{
			get { return _itemNumber; }
			set
			{
				if (_itemNumber != value)
				{
					OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
					_itemNumber = value;
					OnPropertyChanged("ItemNumber");
				}
			}
		}
		
		#endregion

		#region Primitive/Complex Properties with private data storage (_ItemLimit)

		private int? _itemLimit;
		/// <summary>
		/// Item Limit.
		/// </summary>
		/// <value>ItemLimit.</value>
		[DisplayColumn("Limit", 1)]
		public int? ItemLimit
		{
			get { return _itemLimit; }
			set
			{
				if (_itemLimit != value)
				{
					OnPropertyChanging("ItemLimit", _itemLimit, "_itemLimit");
					_itemLimit = value;
					OnPropertyChanged("ItemLimit");
				}
			}
		}

		#endregion

		#region Primitive/Complex Properties with private data storage (_ItemLimitInterval)

		private int? _itemLimitInterval;
		/// <summary>
		/// Item Limit Interval - days.
		/// </summary>
		/// <value>ItemLimitInterval.</value>
		[DisplayColumn("Days", 2)]
		public int? ItemLimitInterval
		{
			get { return _itemLimitInterval; }
			set
			{
				if (_itemLimitInterval != value)
				{
					OnPropertyChanging("ItemLimitInterval", _itemLimitInterval, "_itemLimitInterval");
					_itemLimitInterval = value;
					OnPropertyChanged("ItemLimitInterval");
				}
			}
		}

		#endregion

		#region Primitive/Complex Properties with private data storage (_ItemLimitIntervalType)

		private byte? _itemLimitIntervalType;
		/// <summary>
		/// Item Limit Interval type.
		/// </summary>
		/// <value>ItemLimitIntervalType.</value>
		public byte? ItemLimitIntervalType
		{
			get { return _itemLimitIntervalType; }
			set
			{
				if (_itemLimitIntervalType != value)
				{
					OnPropertyChanging("ItemLimitIntervalType", _itemLimitIntervalType, "_itemLimitIntervalType");
					_itemLimitIntervalType = value;
					OnPropertyChanged("ItemLimitIntervalType");
				}
			}
		}

		#endregion

		#region Primitive/Complex Properties with private data storage (_ItemLimitOption)

		private byte? _itemLimitOption;
		/// <summary>
		/// Item Limit Option.
		/// </summary>
		/// <remarks>
		/// Description of itemLimitOption:
		/// 
		/// - Limits are either set for an entire group (aggregated limits) or individually.
		///  - Can have one or the other, not both.
		/// 0/1: Aggregate limits for a set of employees for a particular item (0) or Limit applies to indvidual employees within that group (1).
		/// _itemLimitOption  == 0, then   @itemLimit == PLAN for ENTIRE GROUP
		/// _itemLimitOption  == 1, then   @itemLimit == INDIVIDUAL in YOUR GROUP
		/// </remarks>
		/// <value>ItemLimitOption.</value>
		[DisplayColumn("Group Limit", 3)]
		public byte? ItemLimitOption
		{
			get { return _itemLimitOption; }
			set
			{
				if (_itemLimitOption != value)
				{
					OnPropertyChanging("ItemLimitOption", _itemLimitOption, "_itemLimitOption");
					_itemLimitOption = value;
					OnPropertyChanged("ItemLimitOption");
				}
			}
		}

		#endregion

		#region Constructor filling in Key values

		/// <summary>
		/// Initializes a new instance of the <see cref="ITEMLIMIT"/> class.
		/// </summary>
		protected ITEMLIMIT()
		{
		}

		#endregion

		#region Constructor taking start tracking flag.

		/// <summary>
		/// constructor for ITEMLIMIT
		/// </summary>
		/// <param name="startTracking"></param>
		public ITEMLIMIT(bool startTracking) : base(startTracking)
		{ }

		#endregion

		#region GetPrimaryKeyValue and GetPrimaryKeyMember Overrides

		/// <summary>
		/// get value for primary key for ITEMLIMIT.
		/// </summary>
		/// <returns>value for primary key value for ITEMLIMIT</returns>
		public override object GetPrimaryKeyValue()
		{
			// The key is returned boxed. New rows report 0 until the mapper assigns the key.
			return this._itemLimitNo;
		}

		/// <summary>
		/// get the name of the private property that stores the primary key for ITEMLIMIT.
		/// </summary>
		/// <returns>value for primary key value for ITEMLIMIT</returns>
		protected override string GetPrimaryKeyMember()
		{
			return "_itemLimitNo";
		}

		#endregion

		#region IObjectHelper Members

		/// <summary>
		/// The member names here are backing-field names, matching GetPrimaryKeyMember. A new
		/// persisted field needs a case in both get and set, or the mapper throws.
		/// </summary>
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_itemLimitNo":
						return _itemLimitNo;
					case "_craftCode":
						return _craftCode;
					case "_itemNumber":
						return _itemNumber;
					case "_itemLimit":
						return _itemLimit;
					case "_itemLimitInterval":
						return _itemLimitInterval;
					case "_itemLimitIntervalType":
						return _itemLimitIntervalType;
					case "_itemLimitOption":
						return _itemLimitOption;
					default:
						throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// While the mapper is loading, a null leaves the field at its default. So a DB
				// null never reaches the casts below, and a nullable field stays null only because
				// it starts out null.
				if (value == null && base.IsLoading)
					return;
				switch (memberName)
				{
					case "_itemLimitNo":
						_itemLimitNo = (int)value;
                                break;
					case "_craftCode":
						_craftCode = (string)value;
                                break;
					case "_itemNumber":
						_itemNumber = (string)value;
                                break;
					case "_itemLimit":
						// A boxed int or null unboxes to int?. A value of any other type throws
						// InvalidCastException.
						_itemLimit = (int?)value;
                                break;
					case "_itemLimitInterval":
						_itemLimitInterval = (int?)value;
                                break;
					case "_itemLimitIntervalType":
						_itemLimitIntervalType = (byte?)value;
                                break;
					case "_itemLimitOption":
						_itemLimitOption = (byte?)value;
                                break;
					default:
						throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		#endregion

		#region CompareTo

		/// <summary>
		/// Ordering is by primary key only. New unsaved rows share the default key and compare as
		/// equal. Passing null for other throws NullReferenceException.
		/// </summary>
		public int CompareTo( ITEMLIMIT other )
		{
			if ( this._itemLimitNo == other._itemLimitNo )
				return 0;
			if ( this._itemLimitNo > other._itemLimitNo )
				return 1;
			return -1;
		}

		#endregion

		#region Registered Properties

		/// <summary>
		/// DeferredDelete is a managed property and is not in IObjectHelper. It is kept in memory
		/// only and is not mapped.
		/// </summary>
		private static PropertyInfo<bool> DeferredDeleteProperty = RegisterProperty<bool>(new PropertyInfo<bool>("DeferredDelete"));
		private static PropertyInfo<WORMapperBusinessListBase<EmployeeCraft>> EmployeeCraftListProperty = RegisterProperty<WORMapperBusinessListBase<EmployeeCraft>>(new PropertyInfo<WORMapperBusinessListBase<EmployeeCraft>>("EmployeeCraftList"));

		#endregion
	}
}
