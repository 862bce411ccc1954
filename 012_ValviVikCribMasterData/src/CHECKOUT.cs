/*
 * Represents one checkout record, mapped to the CHECKOUT table and change-tracked through
 * PersistBase. Static helpers build a shared SQL filter that limits rows to bins whose station
 * belongs to a given crib, then use it to count rows, list rows or count overdue rows. Instances
 * expose each column through a property setter that reports changes by field name, so IsDirtyField
 * and the save hooks can see edits. Related Station, ItemSerial and Employee objects are resolved
 * on demand from the CribBin, SerialID and Employee keys. Validation runs on create and on
 * due-date edits, a saved due-date change is written to the event log, and the mapper reads and
 * writes raw fields through the IObjectHelper indexer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;
using Csla.Core;
using Wilson.ORMapper;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// The IContainsComponent&lt;STATION&gt; part is met by returning Station, and IComparable
	/// orders checkouts by Id alone.
	/// </summary>
	[Serializable]
	[DataObject(true)]
	[DataContract]
	public class CHECKOUT : PersistBase<CHECKOUT>, IContainsComponent<STATION>, ISupportCustomFields, Wilson.ORMapper.IObjectHelper, IComparable<CHECKOUT>
	{
		#region Members

		/// <summary>
		/// The field names are used as strings in the indexer, in IsDirtyField calls, in
		/// OnPropertyChanging and in GetPrimaryKeyMember, so renaming a field means changing every
		/// one of those strings with it.
		/// </summary>
		private int _id;
		private string _employee;
		private string _item;
		private short? _quantity;
		private string _cribBin;
		private string _serialID;
		private string _user1;
		private string _user3;
		private string _user4;
		private decimal? _cost;
		private string _user5;
		private DateTime? _dateIssued;
		private string _user2;
		private string _user6;
		private int? _consignment;
		private DateTime? _dATEDUE;
		private int? _lotNo;
		private byte? _checkoutFODControl;
		private int? _checkOutRFIDNo;
		/// <summary>
		/// These four have no setters; the indexer is the only code here that fills them.
		/// </summary>
		private string _description1;
		private string _description2;
		private short? _itemType;
		private int? _serialized;

		/// <summary>
		/// Each registration pairs a related type with the name of the local property that holds
		/// its key; here Station is found from CribBin.
		/// </summary>
		private static DependencyPropertyInfo<STATION, string> STATIONObjectProperty =
			(DependencyPropertyInfo<STATION, string>)RegisterProperty<STATION>(new DependencyPropertyInfo<STATION, string>("Station", "CribBin"));
		/// <summary>
		/// ItemSerialObject is keyed by SerialID, so a checkout with no serial has nothing to look
		/// up.
		/// </summary>
		private static DependencyPropertyInfo<ItemSerial, string> ItemSerialObjectProperty =
			(DependencyPropertyInfo<ItemSerial, string>)RegisterProperty<ItemSerial>(new DependencyPropertyInfo<ItemSerial, string>("ItemSerialObject", "SerialID"));
		/// <summary>
		/// EmployeeObject is keyed by the Employee id string.
		/// </summary>
		private static DependencyPropertyInfo<EMPLOYEE, string> EMPLOYEEObjectProperty =
			(DependencyPropertyInfo<EMPLOYEE, string>)RegisterProperty<EMPLOYEE>(new DependencyPropertyInfo<EMPLOYEE, string>("EmployeeObject", "Employee"));

		#endregion

		/// <summary>
		/// Running the rules straight after creation puts the empty required fields into the
		/// broken-rules list, so a new checkout is invalid until they are set.
		/// </summary>
		protected override void DataPortal_Create()
		{
			base.DataPortal_Create();

			ValidationRules.CheckRules();
		}

		[Browsable(false)]
		public STATION Station
		{
			// The current CribBin is passed on every read, so the lookup follows the key even
			// after the key changes.
			get { return GetDependencyProperty<STATION, string>(STATIONObjectProperty, CribBin); }
		}

        [Browsable(false)]
        public ItemSerial ItemSerialObject
        {
            get { return GetDependencyProperty<ItemSerial, string>(ItemSerialObjectProperty, SerialID); }
        }

        /// <summary>
        /// allCribs true maps to crib 0, which the filter builder treats as no crib condition at
        /// all.
        /// </summary>
        public static int CountCheckedOutItems(bool allCribs)
        {
            return CountCheckedOutItems(allCribs ? 0 : Crib.CurrentCribNo);
        }

		/// <summary>
		/// Count all checkout items that have cribbins assigned to a station that has this crib, or its child cribs.
		/// </summary>
		/// <param name="nCrib">Crib number to test for. If 0, don't use a crib filter</param>
		public static int CountCheckedOutItems(int nCrib)
		{
            SQLFilterBuilder filter = GetCheckedOutItemFilter(nCrib);

            // Count and GetCheckedOutItems share one filter builder, so a count and a list for the
            // same crib cover the same rows.
            return Count(filter.GetFilterString(), filter.Parameters);
		}

        /// <summary>
        /// Crib 0 returns an empty builder, which means every checkout row. Any other crib, say 5,
        /// gives "CRIBBIN IN (SELECT CRIBBIN FROM STATION WHERE &lt;crib filter on
        /// STATION.CRIB&gt;)".
        /// </summary>
        private static SQLFilterBuilder GetCheckedOutItemFilter(int nCrib)
        {
            var filter = new SQLFilterBuilder();
            if (nCrib != 0)
            {
                // The false argument is passed through unchanged to Crib.GetAreaCribListFilter.
                var cribFilter = Crib.GetAreaCribListFilter(nCrib, "STATION.CRIB", false);
                filter.Append("CRIBBIN IN (SELECT CRIBBIN FROM STATION WHERE ");
                filter.Append(cribFilter);
                // Closes the subquery opened two lines above.
                filter.Append(')');
            }

            return filter;
        }

        /// <summary>
        /// Get all checkout items that are located at a station that is managed by the current crib.
        /// </summary>
        public static WORMapperBusinessListBase<CHECKOUT> GetCheckedOutItems(bool allCribs)
        {
            // Same convention as the count: true means crib 0, so nothing is filtered.
            return GetCheckedOutItems(allCribs ? 0 : Crib.CurrentCribNo);
        }

        /// <summary>
        /// Get all checkout items that have cribbins assigned to a station that has this crib, or its child cribs.
        /// </summary>
        /// <param name="nCrib">Crib number to test for. If 0, don't use a crib filter</param>
		public static WORMapperBusinessListBase<CHECKOUT> GetCheckedOutItems(int nCrib)
		{
            var filter = GetCheckedOutItemFilter(nCrib);

			// The filter's parameter values travel with its text, so they must come from the same
			// builder instance.
			return GetList(filter.GetFilterString(), String.Empty, filter.Parameters);
		}

        /// <summary>
        /// Count all checkout items that are located at a station that is managed by the current crib and overdue
        /// </summary>
        public static int CountOverdueItems(bool allCribs)
        {
            return CountOverdueItems(allCribs ? 0 : Crib.CurrentCribNo);
        }

        /// <summary>
        /// Count all checkout items that are located at a station that is managed by the given crib and overdue
        /// </summary>
        public static int CountOverdueItems(int nCrib)
        {
            // Today's date is the reference, so an item due today is not yet overdue under the
            // strict less-than below.
            return CountOverdueItems(DateTimeHelper.CurrentDate, nCrib);
        }

        public static int CountOverdueItems(DateTime refTime, int nCrib)
        {
            SQLFilterBuilder filter = GetCheckedOutItemFilter(nCrib);
            // The due-date test is joined with AND onto the crib condition, or stands alone when
            // crib 0 left the builder empty. Rows with a null DATEDUE never pass an SQL less-than
            // test, so they are never counted as overdue.
            filter.AppendWhereSQL("AND", "DATEDUE < {0}", refTime); //configure to where clause
            return Count(filter.GetFilterString(), filter.Parameters);
        }

        public static int CountOverdueItems(DateTime refTime, bool allCribs)
        {
            // Lets callers test against a date other than today, such as a future date, while
            // keeping the allCribs convention.
            return CountOverdueItems(refTime, allCribs ? 0 : Crib.CurrentCribNo);
        }

        [Browsable(false)]
        protected override bool IsDirtyLookup 
		{ 
			// Only the item drives a lookup refresh: a new record that already has an item, or any
			// record whose _item changed. Edits to other fields leave this false.
			get { return (IsNew && !string.IsNullOrEmpty(_item)) || IsDirtyField("_item"); } 
		}

		#region Accessors

		[Browsable(false)]
		public EMPLOYEE EmployeeObject
		{
            get
            {
                return GetDependencyProperty<EMPLOYEE, string>(EMPLOYEEObjectProperty, Employee);
            }
		}

		public string EmployeeName
		{
			// Returns an empty string rather than null when no employee resolves, so grid bindings
			// need no null check.
			get { return EmployeeObject != null ? EmployeeObject.Name : ""; }
		}

		public bool IsSerialized
		{
			// Only the value 1 counts; null or any other number reads as not serialized.
			get { return Serialized == 1; }
		}

		public bool IsTrackUsage
		{
			get 
			{ 
				// Each use of Station runs a fresh dependency lookup, so this getter resolves it
				// up to three times.
				if (Station != null && Station.InventoryItem != null)
					return Station.InventoryItem.TrackUsage.GetValueOrDefault(); 

				return false;
			}
		}

        /// <summary>
        /// Builds a raw EXISTS clause for an outer query that has a CHECKOUT alias in scope.
        /// Without a crib area it matches stations whose CRIB equals the crib's CribMember. With an
        /// area it matches any station whose crib is in that area.
        /// </summary>
        public static string GetCheckoutFilterForCrib(int crib)
        {
            var objCrib = Crib.Get(crib);
            if (string.IsNullOrEmpty(objCrib.CribArea))
                return string.Format("EXISTS (SELECT CRIB FROM STATION WHERE CRIB = {0} AND CHECKOUT.CRIBBIN = STATION.CRIBBIN)", objCrib.CribMember);
            else
                return string.Format("EXISTS (SELECT CRIBBIN FROM STATION INNER JOIN CRIB ON STATION.CRIB = CRIB.CRIB WHERE CRIB.CRIBAREA = '{0}' AND CHECKOUT.CRIBBIN = STATION.CRIBBIN)", objCrib.CribArea.Replace("'", "''"));
        }
		#endregion
		#region Business Rules

        /// <summary>
        /// The base save logic runs first, then the due-date audit is written.
        /// </summary>
        protected override void OnSelfSaved(TransactionContext transaction)
        {
            base.OnSelfSaved(transaction);

            //Log duedate changes
            object originalValue;
            // Only existing rows whose _dATEDUE is dirty are logged; originalValue is the tracked
            // value from before the edit and may be null.
            if (!IsNew && IsDirtyField("_dATEDUE", out originalValue))
            {
                // The checkout Id is passed as the event's key text so the log entry can be traced
                // back to this row.
                EventLog.LogAnEvent(GetEventLogDueDateMessage(originalValue as DateTime?), EventLogTypes.DATADICTIONARY, "Due Date Changed", this.Id.ToString());
            }
        }
        
        private string GetEventLogDueDateMessage(DateTime? original)
        {
            var text = string.Format("Due date changed from '{0}' to '{1}' for item '{2}', bin '{3}'",
                original.HasValue ? original.Value.ToShortDateString() : Properties.Resource.IDS_NONE,
                DATEDUE.HasValue ? DATEDUE.Value.ToShortDateString() : Properties.Resource.IDS_NONE,
                Item, CribBin);

            // A serial id, when present, is added in brackets, e.g. " [S100]".
            if (!String.IsNullOrEmpty(SerialID))
                text += string.Format(" [{0}]", SerialID);

            return text;
        }

		/// <summary>
		/// Base rules are added first, then the required fields, a minimum quantity and the
		/// due-date check.
		/// </summary>
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			ValidationRules.AddRule(CommonRules.StringRequired, "CribBin");
			ValidationRules.AddRule(CommonRules.StringRequired, "Employee");
			ValidationRules.AddRule(CommonRules.StringRequired, "Item");
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<short>, "Quantity");
            // A quantity of 0 or less breaks this rule; a null quantity is caught by the required
            // rule on the line above.
            ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<short>, new CommonRules.IntegerMinValueRuleArgs("Quantity", 1));
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<DateTime>, "DateIssued");
            // Keyed to the DATEDUE property, so it reruns whenever that property reports a change.
            ValidationRules.AddRule<CHECKOUT>(ValidDateDueChange, "DATEDUE");
		}

        /// <summary>
        /// If the due date is being changed, it can't be earlier than the issue date
        /// </summary>
        protected static bool ValidDateDueChange(CHECKOUT target, RuleArgs e)
        {
            bool retVal = true;
            // The checks apply only when an existing checkout's due date has been edited while
            // running at the client location. New records, server-side runs and unchanged dates
            // always pass.
            if (!target.IsNew && ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client && target.IsDirtyField("_dATEDUE"))
            {
                // This is a lifted comparison on nullable dates, so if either date is null it is
                // false and this branch is skipped.
                if (target.DATEDUE < target.DateIssued)
                {
                    e.Description = String.Format("Due date cannot be earlier than issue date '{0}'", target.DateIssued.Value.ToShortDateString());
                    retVal = false;
                }
                else if (target.IsSerialized && target.ItemType == 3 && target.ItemSerialObject != null
                    && target.ItemSerialObject.Gauge != null && target.ItemSerialObject.Gauge.NextCertifyDate != null
                    && (target.DATEDUE == null || target.DATEDUE > target.ItemSerialObject.Gauge.NextCertifyDate))
                {
                    e.Description = String.Format("Due date cannot be later than next gauge certification date '{0}'",
                        target.ItemSerialObject.Gauge.NextCertifyDate.Value.ToShortDateString());
                    retVal = false;
                }

                // The permission is checked only after both date checks pass, so a date error's
                // message is the one reported. The right is checked against the crib that owns the
                // bin.
                if (retVal && !Security.SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Transaction:Override Time Limits", STATION.CribOf(target.CribBin)))
                {
                    e.Description = String.Format(ValviVik.CribMaster.Data.Properties.Resource.IDS_PERMISSION_0_REQUIREDFORCRIBBIN_1, "Transaction:Override Time Limits", target.CribBin);
                    retVal = false;
                }
            }

            return retVal;
        }

		#endregion
		#region Primitive properties

		/// <summary>
		/// The explicit interface method gives the same result as the public Station property.
		/// </summary>
		STATION IContainsComponent<STATION>.GetComponent()
		{
			return Station; 
		}

		[DataObjectField(true, true)]
		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("No.", 22)]
		public int Id
		{
			get { return _id; }
			// Every setter follows the same order: compare, announce the change with the field
			// name so the old value is kept, assign, then notify. Assigning an equal value skips
			// all of it, so the field does not become dirty.
			internal set 
			{
				if (_id != value)
				{
					OnPropertyChanging("Id", _id, "_id");
					_id = value;
					OnPropertyChanged("Id");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("Empl. ID",4)]
		public string Employee
		{
			get { return _employee; }
			internal set 
			{
				if (_employee != value)
				{
					OnPropertyChanging("Employee", _employee, "_employee");
					_employee = value;
					OnPropertyChanged("Employee");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("Item", 0)]
		public string Item
		{
			get { return _item; }
			internal set 
			{
				if (_item != value)
				{
					OnPropertyChanging("Item", _item, "_item");
					_item = value;
					OnPropertyChanged("Item");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("Qty Out",1)]
		public short? Quantity
		{
			get { return _quantity; }
			// Quantity and DATEDUE are the only setters callers outside the assembly can use; the
			// others are internal.
			set 
			{
				if (_quantity != value)
				{
					OnPropertyChanging("Quantity", _quantity, "_quantity");
					_quantity = value;
					OnPropertyChanged("Quantity");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("Bin", 5)]
		public string CribBin
		{
			get { return _cribBin; }
			internal set 
			{
				if (_cribBin != value)
				{
					OnPropertyChanging("CribBin", _cribBin, "_cribBin");
					_cribBin = value;
					OnPropertyChanged("CribBin");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("Serial Id",8)]
		public string SerialID
		{
			get { return _serialID; }
			internal set 
			{
				if (_serialID != value)
				{
					OnPropertyChanging("SerialID", _serialID, "_serialID");
					_serialID = value;
					OnPropertyChanged("SerialID");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("User1", 12)]
		public string User1
		{
			get { return _user1; }
			internal set 
			{
				if (_user1 != value)
				{
					OnPropertyChanging("User1", _user1, "_user1");
					_user1 = value;
					OnPropertyChanged("User1");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("User3", 14)]
		public string User3
		{
			get { return _user3; }
			internal set 
			{
				if (_user3 != value)
				{
					OnPropertyChanging("User3", _user3, "_user3");
					_user3 = value;
					OnPropertyChanged("User3");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("User4", 15)]
		public string User4
		{
			get { return _user4; }
			internal set 
			{
				if (_user4 != value)
				{
					OnPropertyChanging("User4", _user4, "_user4");
					_user4 = value;
					OnPropertyChanged("User4");
				}
			}
		}		

		[ReadOnly(true)]
		[DataMember]
		public decimal? Cost
		{
			get { return _cost; }
			internal set 
			{
				if (_cost != value)
				{
					OnPropertyChanging("Cost", _cost, "_cost");
					_cost = value;
					OnPropertyChanged("Cost");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("User5", 17)]
		public string User5
		{
			get { return _user5; }
			internal set 
			{
				if (_user5 != value)
				{
					OnPropertyChanging("User5", _user5, "_user5");
					_user5 = value;
					OnPropertyChanged("User5");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("Date",7)]
		public DateTime? DateIssued
		{
			get { return _dateIssued; }
			internal set 
			{
				if (_dateIssued != value)
				{
					OnPropertyChanging("DateIssued", _dateIssued, "_dateIssued");
					_dateIssued = value;
					// Milliseconds are stripped after the equality test above, so a value that
					// differs only in milliseconds still raises the change events and marks the
					// field dirty, even though the stored value ends up the same.
					Utilities.StripMilliseconds(ref _dateIssued);
					OnPropertyChanged("DateIssued");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("User2",13)]
		public string User2
		{
			get { return _user2; }
			internal set 
			{
				if (_user2 != value)
				{
					OnPropertyChanging("User2", _user2, "_user2");
					_user2 = value;
					OnPropertyChanged("User2");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("User6",18)]
		public string User6
		{
			get { return _user6; }
			internal set 
			{
				if (_user6 != value)
				{
					OnPropertyChanging("User6", _user6, "_user6");
					_user6 = value;
					OnPropertyChanged("User6");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		public int? Consignment
		{
			get { return _consignment; }
			internal set 
			{
				if (_consignment != value)
				{
					OnPropertyChanging("Consignment", _consignment, "_consignment");
					_consignment = value;
					OnPropertyChanged("Consignment");
				}
			}
		}

		[DataMember]
        [DisplayColumn("Date Due", 19)] 
		public DateTime? DATEDUE
		{
			get { return _dATEDUE; }
			set 
			{
				if (_dATEDUE != value)
				{
					OnPropertyChanging("DATEDUE", _dATEDUE, "_dATEDUE");
					_dATEDUE = value;
					// The same millisecond stripping as DateIssued, so the value stored and
					// compared in validation and logging has no milliseconds.
					Utilities.StripMilliseconds(ref _dATEDUE);
					OnPropertyChanged("DATEDUE");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		public int? LotNo
		{
			get { return _lotNo; }
			internal set 
			{
				if (_lotNo != value)
				{
					OnPropertyChanging("LotNo", _lotNo, "_lotNo");
					_lotNo = value;
					OnPropertyChanged("LotNo");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        [DisplayColumn("F.O.D.",20)]
		public byte? CheckoutFODControl
		{
			get { return _checkoutFODControl; }
			internal set 
			{
				if (_checkoutFODControl != value)
				{
					OnPropertyChanging("CheckoutFODControl", _checkoutFODControl, "_checkoutFODControl");
					_checkoutFODControl = value;
					OnPropertyChanged("CheckoutFODControl");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
        public int? CheckOutRFIDNo
		{
			get { return _checkOutRFIDNo; }
			internal set 
			{
				if (_checkOutRFIDNo != value)
				{
					OnPropertyChanging("CheckOutRFIDNo", _checkOutRFIDNo, "_checkOutRFIDNo");
					_checkOutRFIDNo = value;
					OnPropertyChanged("CheckOutRFIDNo");
				}
			}
		}
        
        // Read-only properties only used for display in Complete Out and Utility In grids via the Status object
        [DisplayColumn("Description",3)]
        public string Description1
        {
            get { return _description1; }
        }

        [DisplayColumn("Description2")]
        public string Description2
        {
            get { return _description2; }
        }

        [DisplayColumn("Type",6)]
        public short? ItemType
        {
            get { return _itemType; }
        }

        [DisplayColumn("Serialized")]
        public int? Serialized
        {
            get { return _serialized; }
        }
		#endregion

		/// <summary>
		/// The protected constructor stops plain construction from outside, so code must use the
		/// factory methods.
		/// </summary>
		protected CHECKOUT() { /* require use of factory method */ }

        /// <summary>
        /// startTracking is handed straight to the PersistBase constructor.
        /// </summary>
        public CHECKOUT(bool startTracking)
            :base(startTracking)
        {
        }

		/// <summary>
		/// The primary key value is the raw _id, and its member name is given as the string "_id"
		/// below.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return _id;
		}

		protected override string GetPrimaryKeyMember()
		{
			return "_id";
		}

		/// <summary>
		/// The mapper reads and writes fields through this indexer by member name. It goes around
		/// the property setters, so no change events fire and milliseconds are not stripped here.
		/// </summary>
		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_id": return _id;
					case "_employee": return _employee;
					case "_item": return _item;
					case "_quantity": return _quantity;
					case "_cribBin": return _cribBin;
					case "_serialID": return _serialID;
					case "_user1": return _user1;
					case "_user3": return _user3;
					case "_user4": return _user4;
					case "_cost": return _cost;
					case "_user5": return _user5;
					case "_dateIssued": return _dateIssued;
					case "_user2": return _user2;
					case "_user6": return _user6;
					case "_consignment": return _consignment;
					case "_dATEDUE": return _dATEDUE;
					case "_lotNo": return _lotNo;
					case "_checkoutFODControl": return _checkoutFODControl;
					case "_checkOutRFIDNo": return _checkOutRFIDNo;
					case "_description1": return _description1;
					case "_description2": return _description2;
					case "_itemType": return _itemType;
					case "_serialized": return _serialized;
					// Names that are not listed here are handed to the base class helper.
					default: return IObjectHelperUnknownGet(memberName);
				}
			}
			set
			{
				// While loading, null column values are ignored and the field keeps its default.
				// This also keeps a null from reaching the int cast for _id.
				if (value == null && IsLoading) return;
				switch (memberName)
				{
					// The unboxing casts need the exact boxed type; for example an Int32 given for
					// _quantity throws InvalidCastException.
					case "_id": _id = (int)value; break;
					case "_employee": _employee = (string)value; break;
					case "_item": _item = (string)value; break;
					case "_quantity": _quantity = (short?)value; break;
					case "_cribBin": _cribBin = (string)value; break;
					case "_serialID": _serialID = (string)value; break;
					case "_user1": _user1 = (string)value; break;
					case "_user3": _user3 = (string)value; break;
					case "_user4": _user4 = (string)value; break;
					case "_cost": _cost = (decimal?)value; break;
					case "_user5": _user5 = (string)value; break;
					case "_dateIssued": _dateIssued = (DateTime?)value; break;
					case "_user2": _user2 = (string)value; break;
					case "_user6": _user6 = (string)value; break;
					case "_consignment": _consignment = (int?)value; break;
					case "_dATEDUE": _dATEDUE = (DateTime?)value; break;
					case "_lotNo": _lotNo = (int?)value; break;
					case "_checkoutFODControl": _checkoutFODControl = (byte?)value; break;
					case "_checkOutRFIDNo": _checkOutRFIDNo = (int?)value; break;
					case "_description1": _description1 = (string)value; break;
					case "_description2": _description2 = (string)value; break;
					case "_itemType": _itemType = (short?)value; break;
					case "_serialized": _serialized = (int?)value; break;
					default: IObjectHelperUnknownSet(memberName, value); break;
				}
			}
		}

		/// <summary>
		/// Sorting by Id gives an order that matches the primary key.
		/// </summary>
		public int CompareTo(CHECKOUT other)
		{
			return _id.CompareTo(other._id);
		}
	}
}
