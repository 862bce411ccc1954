/*
 * Holds a scheduled price change for a bin: a quantity, an optional consignment, price type and
 * issue price, stamped with its creation time and creating employee. Entries live in a STATION's
 * PendingPriceList, reached through GetBaseObject, and ComputeQuantity walks that list in order to
 * find how much bin stock remains for this entry. ComputeNewAverageCost uses that figure to roll
 * an average-cost price forward as stock moves. ApplyPriceChange removes the entry from the list
 * and copies its values onto the bin, or onto the primary bin when the bin is secondary. The
 * mapper reads and writes fields through the IObjectHelper indexer.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
	[Serializable]
	[DataObject(true)]
	public class PendingPrice : PersistBase<PendingPrice>, IObjectHelper, IComparable<PendingPrice>
	{
		#region Fields

		private int _pendingPriceID;
		private string _cribBin;
		private System.Nullable<int> _quantity;
		private System.Nullable<int> _consignment;
		private System.Nullable<int> _priceType;
		private System.Nullable<DateTime> _dateCreated;
		private string _employeeID;
		private System.Nullable<decimal> _issuePrice;

		#endregion
		#region Constructors
		#region DataPortal_Create

		/// <summary>
		/// After the base creates the object, new entries get the current time and current user id,
		/// set through the properties so that change notification runs.
		/// </summary>
		protected override void DataPortal_Create()
		{
			base.DataPortal_Create();
			DateCreated = DateTimeHelper.CurrentTime;
			EmployeeID = EMPLOYEE.GetCurrentUserId();
		}
		#endregion
		#region OBJECTCreate

		#endregion
		#region Constructor

		protected PendingPrice() { /* required by Csla */ }

		/// <summary>
		/// Passing true registers the new object with the object space as inserted straight away
		/// (see PersistBase).
		/// </summary>
		public PendingPrice(bool startTracking) : base(startTracking) { }

		#endregion
		#region Factory Methods

		#endregion
		#endregion
		#region BusinessFunctions

		/// <summary>
		/// Starts from the bin quantity and subtracts each pending entry's quantity up to and
		/// including this one, then clamps at zero. Example: bin 10 with list [3, this 4, 5] gives
		/// 10 - 3 - 4 = 3; bin 5 with the same list gives 0. If this entry is not in the list,
		/// every quantity is subtracted. Null quantities count as 0, and with no STATION base the
		/// result is 0.
		/// </summary>
		public int ComputeQuantity()
		{
			int quantity = 0;
			STATION station = GetBaseObject() as STATION;
			if (station != null)
			{
				quantity = station.BinQuantity.GetValueOrDefault();
				foreach (PendingPrice price in station.PendingPriceList)
				{
					quantity -= price.Quantity.GetValueOrDefault();
					if (price.Equals(this))
					{
						break;
					}
				}
				quantity = quantity < 0 ? 0 : quantity;
			}
			return quantity;
		}
		/// <summary>
		/// Only average-cost entries are changed. When the bin already holds the delta, it is taken
		/// back off so the computer sees the quantity before the change: ComputeQuantity 12 with
		/// delta 2 already applied gives 10 before and 12 after, blended with the unit cost at the
		/// old issue price, where a null price counts as 0.
		/// </summary>
		internal void ComputeNewAverageCost(TransactionContext context, int nDelta, decimal nUnitCost, bool bDeltaAppliedToBin)
		{
			if (IsPriceType(PriceTypes.AverageCost))
			{
				int preChangeQuantity = ComputeQuantity();
				if (bDeltaAppliedToBin)
				{
					preChangeQuantity -= nDelta;
				}
				this.IssuePrice = AverageCostComputers.ComputeNewAverageCost(this.IssuePrice.GetValueOrDefault(), preChangeQuantity, preChangeQuantity + nDelta, nUnitCost);
			}
		}
		/// <summary>
		/// Both sides are compared as short, and a null PriceType counts as 0.
		/// </summary>
		public bool IsPriceType(PriceTypes type)
		{
			return (short)type == (short)(PriceType.GetValueOrDefault());
		}
		public void ApplyPriceChange(STATION s)
		{
			// The entry is taken out of the bin's pending list first; for a secondary bin the
			// values are then written to its primary bin instead.
			s.PendingPriceList.Remove(this);
			STATION targetStation = s.IsBinType(STATION.BinTypes.Secondary) ? (STATION)s.PrimaryBin : s;

			// Consignment is copied as it stands, null included.
			if (Consignment == null)
			{
				targetStation.Consignment = null;
			}
			else
			{
				targetStation.Consignment = this.Consignment;
			}

			// A set price carries its type with it, and a null type becomes 0; a null price clears
			// both the override and the type.
			if (IssuePrice != null)
			{
				targetStation.OverrideIssuePrice = this.IssuePrice;
				if (PriceType != null)
				{
					targetStation.PriceType = (short?)PriceType;
				}
				else
				{
					targetStation.PriceType = (short)0;
				}
			}
			else
			{
				targetStation.OverrideIssuePrice = null;
				targetStation.PriceType = null;
			}
			// Recovery-managed values are recomputed after the price fields change, so they
			// reflect the new price.
			if (targetStation.IsRecoveryManaged)
			{
				targetStation.CalcRecoveryManagedValues();
			}
			EventLog.LogAnEvent("Scheduled price change applied to bin '{0}: Price={1}, Type={2}, Consignment={3}", EventLogTypes.Medium, "Price Change",
				targetStation.CribBin, targetStation.CribBin, IssuePrice, PriceType, Consignment);

			// Only a distinct primary bin is saved here, in this entry's transaction context; this
			// method does not update the station passed in.
			if (!ReferenceEquals(s, targetStation))
			{
				targetStation.Update(TransactionContext.GetTransactionContext(DatabaseKey));
			}
		}
		/// <summary>
		/// For the CRIBBIN rule, when the owning station is a secondary bin and this entry already
		/// names that bin's primary bin, the key is not overwritten, so the entry stays with the
		/// primary bin. Every other case goes to the base.
		/// </summary>
		protected override void SetForeignKey(Csla.WORMapper.Util.ReferentialIntegrityRule rule, object key)
		{
			if ("CRIBBIN".Equals(rule.ForeignColumnName))
			{
				STATION station = GetBaseObject() as STATION;
				if (station != null && station.IsBinType(STATION.BinTypes.Secondary) && string.Equals(station.PrimaryCribBin, this.CribBin))
				{
					return;
				}
			}
			base.SetForeignKey(rule, key);
		}
		#endregion
		#region ToString
		#endregion
		#region Validation Rules
			
		/// <summary>
		/// Sets minimums of 0 for IssuePrice and 1 for Quantity, checked with the nullable form of
		/// the rule because both fields may be null.
		/// </summary>
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("IssuePrice", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("Quantity", 1));
		}
		



		#endregion
		#region Persistence Support

		#region AddReferentialIntegrityRules

		#endregion

		#endregion
		#region Properties and Methods

		#region Properties

			[DataObjectField(true, true), ReadOnly(true)]
			public int PendingPriceID
			{
				get {	return _pendingPriceID;		}
				internal set
				{
					if (_pendingPriceID != value)
					{
						OnPropertyChanging("PendingPriceID", _pendingPriceID, "_pendingPriceID");
						_pendingPriceID = value;
						OnPropertyChanged("PendingPriceID");
					}
				}
			}
									
			public string CribBin
			{
				get {	return _cribBin;		}
				set
				{
					if (_cribBin != value)
					{
						OnPropertyChanging("CribBin", _cribBin, "_cribBin");
						_cribBin = value;
						OnPropertyChanged("CribBin");
					}
				}
			}
									
			public System.Nullable<int> Quantity
			{
				get {	return _quantity;		}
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
									
			public System.Nullable<int> Consignment
			{
				get {	return _consignment;		}
				set
				{
					if (_consignment != value)
					{
						OnPropertyChanging("Consignment", _consignment, "_consignment");
						_consignment = value;
						OnPropertyChanged("Consignment");
					}
				}
			}
									
			public System.Nullable<int> PriceType
			{
				get {	return _priceType;		}
				set
				{
					if (_priceType != value)
					{
						OnPropertyChanging("PriceType", _priceType, "_priceType");
						_priceType = value;
						OnPropertyChanged("PriceType");
					}
				}
			}
									
			[ReadOnly(true)]
			public System.Nullable<DateTime> DateCreated
			{
				get {	return _dateCreated;		}

				// The stored value loses its milliseconds after assignment, so 10:15:30.750 is
				// kept as 10:15:30; OnPropertyChanging still receives the old value first.
				internal set
				{
					if (_dateCreated != value)
					{
						OnPropertyChanging("DateCreated", _dateCreated, "_dateCreated");
						_dateCreated = value;
						Utilities.StripMilliseconds(ref _dateCreated);
						OnPropertyChanged("DateCreated");
					}
				}
			}
									
			public string EmployeeID
			{
				get {	return _employeeID;		}
				set
				{
					if (_employeeID != value)
					{
						OnPropertyChanging("EmployeeID", _employeeID, "_employeeID");
						_employeeID = value;
						OnPropertyChanged("EmployeeID");
					}
				}
			}
									
			public System.Nullable<decimal> IssuePrice
			{
				get {	return _issuePrice;		}
				set
				{
					if (_issuePrice != value)
					{
						OnPropertyChanging("IssuePrice", _issuePrice, "_issuePrice");
						_issuePrice = value;
						OnPropertyChanged("IssuePrice");
					}
				}
			}
						

		#endregion
		#region IdentityFunctions

		public override object GetPrimaryKeyValue()	{ return _pendingPriceID;		}

		protected override string GetPrimaryKeyMember() { return "_pendingPriceID"; }
			
		#endregion
		#region IObjectHelper Members
	
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_pendingPriceID":	return _pendingPriceID;
					case "_cribBin":	return _cribBin;
					case "_quantity":	return _quantity;
					case "_consignment":	return _consignment;
					case "_priceType":	return _priceType;
					case "_dateCreated":	return _dateCreated;
					case "_employeeID":	return _employeeID;
					case "_issuePrice":	return _issuePrice;
					default:
						throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// While loading, database nulls leave fields untouched; otherwise each cast must
				// match the field's type, and an unknown member name throws.
				if (value == null && IsLoading) return;
				switch (memberName)
				{
					case "_pendingPriceID":	_pendingPriceID = (int)value; break;
					case "_cribBin":	_cribBin = (string)value; break;
					case "_quantity":	_quantity = (System.Nullable<int>)value; break;
					case "_consignment":	_consignment = (System.Nullable<int>)value; break;
					case "_priceType":	_priceType = (System.Nullable<int>)value; break;
					case "_dateCreated":	_dateCreated = (System.Nullable<DateTime>)value; break;
					case "_employeeID":	_employeeID = (string)value; break;
					case "_issuePrice":	_issuePrice = (System.Nullable<decimal>)value; break;
					default:
						throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		/// <summary>
		/// Sorts by PendingPriceID ascending.
		/// </summary>
		public int CompareTo(PendingPrice other)
		{
			if (_pendingPriceID == other._pendingPriceID) return 0;
			if (_pendingPriceID > other._pendingPriceID) return 1;
                        else return -1;
		}
		#endregion

		#endregion
	}
}
