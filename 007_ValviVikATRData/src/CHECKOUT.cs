/*
 * Represents one checkout record in the ATR database as a mapped business object, and can be
 * filled from a CribMaster checkout of the same shape. Create gets a new instance from the base
 * factory and hands it to MatchInfo. MatchInfo copies the shared columns through the internal
 * setters, so each differing value raises OnPropertyChanging and then OnPropertyChanged. The
 * mapper instead reads and writes the private fields by name through the IObjectHelper indexer,
 * which skips those notifications and the millisecond stripping done in the two date setters.
 * CheckOutNo is the key: GetPrimaryKeyValue returns it, GetPrimaryKeyMember names its field, and
 * CompareTo orders by it.
 */
using System;
using System.ComponentModel;
using Wilson.ORMapper;
using Csla.Core;
using Csla.WORMapper;
using ValviVik.ATR.Data.Util;

namespace ValviVik.ATR.Data
{
	[Serializable()]
	[ForceLocalAttribute]
	[DataObject(true)]
    public class CHECKOUT : PersistBase<CHECKOUT> , IObjectHelper, IComparable<CHECKOUT>
	{
        
        //==========================================================
        ///<summary> Purpose: Delete references to a <see cref="CHECKOUT"/>. </summary>
        ///<remarks>  Architectural Intent: Internal use only.
        ///           Remember to update this whenever update CHECKOUT. </remarks>
        /// 
        public override void DeleteReferences(TransactionContext transaction)
        {
            //There are no other tables that refer to CHECKOUT table.
        }
        
		
		
        #region PropertyCode for Foreign Keys
		
		/// <summary>
		/// Lazily loads the Inventry whose key is the Item code and caches it in _invItem. The
		/// cache is not cleared when Item changes later, so it keeps the object found for the Item
		/// value seen on first read.
		/// </summary>
		public Inventry InventryObject
		{
		 get
		 {
		  // A null result from Inventry.Get is not cached, so the lookup runs again on each read
		  // until it returns an object.
		  if(_invItem == null) _invItem = Inventry.Get(_item);
		  return _invItem;
		 }
		}

		/// <summary>
		/// Not handled by the IObjectHelper indexer, so the mapper never reads or writes it; it
		/// only holds the lookup result.
		/// </summary>
		private Inventry _invItem;
        
        #endregion                                	

        #region Private Members

		/// <summary>
		/// Primary key field. The text "_checkOutNo" in GetPrimaryKeyMember, in the indexer cases
		/// and in the OnPropertyChanging call must stay identical to this name, because those
		/// places match it as a string.
		/// </summary>
		private int _checkOutNo;
		private int? _id;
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
		/// <summary>
		/// _dateIssued and _dATEDUE are the only fields whose property setters change the value
		/// before storing it.
		/// </summary>
		private DateTime? _dateIssued;
		private string _user2;
		private string _user6;
		private int? _consignment;
		private DateTime? _dATEDUE;
		private int? _lotNo;
		private byte? _checkoutFODControl;
		private int? _checkOutRFIDNo;
		private int? _aTRLiteTransId;

        #endregion

        #region Factory Methods		

        /// <summary>
        /// Factory method - creates a new ATRLite CHECKOUT from a CribMaster CheckOutDetail.
		/// </summary>
		/// <param name="src">A CribMaster CheckOutDetail object, used to create the new Atrlite Checkout info.</param>
		/// <returns>A reference to the newly created Checkout info.</returns>
		public static CHECKOUT Create(ValviVik.CribMaster.Data.CHECKOUT src)
		{
			// Only the CribMaster columns are copied into the new instance. CheckOutNo and
			// ATRLiteTransId keep whatever values the base factory gives them.
			CHECKOUT checkout = WORMapperBusinessBase<CHECKOUT>.Create();
			checkout.Id = src.Id;
			CHECKOUT.MatchInfo(checkout, src);
			return checkout;
		}
		
		/// <summary>
		/// Copies the CribMaster checkout passed as target into the ATR checkout passed as src.
		/// Every value goes through an internal setter, so only differing values raise change
		/// notifications. CheckOutNo and ATRLiteTransId are not touched. A null target throws
		/// NullReferenceException at the first read.
		/// </summary>
		public static void MatchInfo(CHECKOUT src, ValviVik.CribMaster.Data.CHECKOUT target)
		{
			src.Id = target.Id;
			src.CheckoutFODControl = target.CheckoutFODControl;
			src.CheckOutRFIDNo = target.CheckOutRFIDNo;
			src.Consignment = target.Consignment;
			src.Cost = target.Cost;
			src.CribBin = target.CribBin;
			// The two dates pass through their setters, so StripMilliseconds is applied to them
			// here; values loaded through the indexer are not adjusted.
			src.DATEDUE = target.DATEDUE;
			src.DateIssued = target.DateIssued;
			src.Employee = target.Employee;
			src.Item = target.Item;
			src.LotNo = target.LotNo;
			src.Quantity = target.Quantity;
			src.User1 = target.User1;
			src.User2 = target.User2;
			src.User3 = target.User3;
			src.User4 = target.User4;
			src.User5 = target.User5;
			src.User6 = target.User6;
			src.SerialID = target.SerialID;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// DataObjectField(true, true) marks this as the primary key and an identity column for
		/// data-binding designers. Unlike the copied columns, its setter is public.
		/// </summary>
		[DataObjectField(true, true)]
		public int CheckOutNo
		{
			get { return _checkOutNo; }
			set 
            {
                // This guard skips both notifications when the value is unchanged.
                // OnPropertyChanging receives the property name, the old value and the backing
                // field name before the field is overwritten, and OnPropertyChanged follows after.
                // Every setter in this class keeps this order.
                if (_checkOutNo != value)
                {
                    OnPropertyChanging("CheckOutNo", _checkOutNo, "_checkOutNo");

				    _checkOutNo = value;
                    OnPropertyChanged("CheckOutNo");
                }
            }
		}
		
		/// <summary> Gets or sets the Id. </summary>
		[System.ComponentModel.ReadOnly(true)]
		public int? Id
		{
			get { return _id; }
			// The internal setter together with ReadOnly(true) keeps code outside this assembly
			// and property grids from editing Id. Inside the assembly, MatchInfo writes it through
			// this setter, and the mapper writes the field directly.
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
		
		/// <summary> Gets or sets the Employee. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the Item. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the Quantity. </summary>
		[System.ComponentModel.ReadOnly(true)]
		public short? Quantity
		{
			get { return _quantity; }
			internal set 
            {
                if (_quantity != value)
                {
                    OnPropertyChanging("Quantity", _quantity, "_quantity");

				    _quantity = value;
                    OnPropertyChanged("Quantity");
                }
            }
		}
		
		/// <summary> Gets or sets the CribBin. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the SerialID. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the User1. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the User3. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the User4. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the Cost. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the User5. </summary>
		[System.ComponentModel.ReadOnly(true)]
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

		/// <summary> Gets or sets the Date Issued. </summary>
		[System.ComponentModel.ReadOnly(true)]
		public DateTime? DateIssued
		{
			get { return _dateIssued; }
			internal set 
            {
                if (_dateIssued != value)
                {
                    OnPropertyChanging("DateIssued", _dateIssued, "_dateIssued");

				    _dateIssued = value;
				    // Runs after the assignment and before OnPropertyChanged, so listeners see the
				    // adjusted value. The inequality guard above compares the value as passed in,
				    // before adjustment.
				    Utilities.StripMilliseconds(ref _dateIssued);
                    OnPropertyChanged("DateIssued");
                }
            }
		}
		
		/// <summary> Gets or sets the User2. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the User6. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the Consignment. </summary>
		[System.ComponentModel.ReadOnly(true)]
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

		/// <summary> Gets or sets the DATEDUE. </summary>
		[System.ComponentModel.ReadOnly(true)]
		public DateTime? DATEDUE
		{
			get { return _dATEDUE; }
			internal set 
            {
                if (_dATEDUE != value)
                {
                    OnPropertyChanging("DATEDUE", _dATEDUE, "_dATEDUE");

				    _dATEDUE = value;
				    // Same adjustment as DateIssued, done in the same position between the field
				    // write and the notification.
				    Utilities.StripMilliseconds(ref _dATEDUE);
                    OnPropertyChanged("DATEDUE");
                }
            }
		}
		
		/// <summary> Gets or sets the LotNo. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the CheckoutFODControl. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the CheckOutRFIDNo. </summary>
		[System.ComponentModel.ReadOnly(true)]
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
		
		/// <summary> Gets or sets the ATRLiteTransId. </summary>
		public int? ATRLiteTransId
		{
			get { return _aTRLiteTransId; }
			// Among the non-key properties, this is the only one with a public setter and no
			// ReadOnly attribute. MatchInfo never sets it, so it is never filled from a CribMaster
			// checkout here.
			set 
            {
                if (_aTRLiteTransId != value)
                {
                    OnPropertyChanging("ATRLiteTransId", _aTRLiteTransId, "_aTRLiteTransId");

				    _aTRLiteTransId = value;
                    OnPropertyChanged("ATRLiteTransId");
                }
            }
		}
		#endregion

		#region Constructors
		/// <summary> Initializes a new instance of the <see cref="CHECKOUT"/> class. </summary>
		protected CHECKOUT() { /* required by abstract base class */ }
		
		/// <summary> Initializes a new instance of the <see cref="CHECKOUT"/> class. </summary>
		public CHECKOUT(bool startTracking) : base(startTracking)
		{}
		#endregion

		#region IObjectHelper

		public override object GetPrimaryKeyValue()
		{
			// Returns the int key boxed; GetPrimaryKeyMember names the same field.
			return _checkOutNo;
		}

		protected override string GetPrimaryKeyMember()
		{
			// Returns the field name, not the property name, matching the indexer's case label.
			return "_checkOutNo";
		}
		
		#region IObjectHelper Members

		/// <summary>
		/// Gives by-name access to the private fields and bypasses the property setters. No change
		/// notifications or millisecond stripping happen through this path.
		/// </summary>
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{ 
					case "_checkOutNo" :
						return _checkOutNo;
					case "_id" :
						return _id;
					case "_employee" :
						return _employee;
					case "_item" :
						return _item;
					case "_quantity" :
						return _quantity;
					case "_cribBin" :
						return _cribBin;
					case "_serialID" :
						return _serialID;
					case "_user1" :
						return _user1;
					case "_user3" :
						return _user3;
					case "_user4" :
						return _user4;
					case "_cost" :
						return _cost;
					case "_user5" :
						return _user5;
					case "_dateIssued" :
						return _dateIssued;
					case "_user2" :
						return _user2;
					case "_user6" :
						return _user6;
					case "_consignment" :
						return _consignment;
					case "_dATEDUE" :
						return _dATEDUE;
					case "_lotNo" :
						return _lotNo;
					case "_checkoutFODControl" :
						return _checkoutFODControl;
					case "_checkOutRFIDNo" :
						return _checkOutRFIDNo;
					case "_aTRLiteTransId" :
						return _aTRLiteTransId;
					
					default:
						// An unknown name throws rather than returning null, so a name missing
						// from this switch fails on the first read.
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// While loading, a null value is ignored and the field keeps its current value:
				// null for the nullable fields, 0 for _checkOutNo. Outside loading, a null reaches
				// the casts below.
				if (value == null && IsLoading == true)
					return;
				
				switch (memberName)
				{ 
					case "_checkOutNo" :
						// This is an unboxing cast. A null value throws NullReferenceException,
						// and a boxed type other than int, such as a long, throws
						// InvalidCastException. The nullable casts below accept null but are just
						// as strict about the boxed type.
						_checkOutNo = (int) value;
						break;
					case "_id" :
						_id = (int?) value;
						break;
					case "_employee" :
						_employee = (string) value;
						break;
					case "_item" :
						_item = (string) value;
						break;
					case "_quantity" :
						_quantity = (short?) value;
						break;
					case "_cribBin" :
						_cribBin = (string) value;
						break;
					case "_serialID" :
						_serialID = (string) value;
						break;
					case "_user1" :
						_user1 = (string) value;
						break;
					case "_user3" :
						_user3 = (string) value;
						break;
					case "_user4" :
						_user4 = (string) value;
						break;
					case "_cost" :
						_cost = (decimal?) value;
						break;
					case "_user5" :
						_user5 = (string) value;
						break;
					case "_dateIssued" :
						_dateIssued = (DateTime?) value;
						break;
					case "_user2" :
						_user2 = (string) value;
						break;
					case "_user6" :
						_user6 = (string) value;
						break;
					case "_consignment" :
						_consignment = (int?) value;
						break;
					case "_dATEDUE" :
						_dATEDUE = (DateTime?) value;
						break;
					case "_lotNo" :
						_lotNo = (int?) value;
						break;
					case "_checkoutFODControl" :
						_checkoutFODControl = (byte?) value;
						break;
					case "_checkOutRFIDNo" :
						_checkOutRFIDNo = (int?) value;
						break;
					case "_aTRLiteTransId" :
						_aTRLiteTransId = (int?) value;
						break;
					
					default:
						// The same failure applies to writes, so a field added to the class needs
						// a case in both the get and set switches.
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		#endregion
		#endregion

		#region IComparable<CHECKOUT> Members

        /// <summary>
        /// Orders by CheckOutNo using comparisons instead of subtraction, so extreme keys cannot
        /// overflow. For example, 5 against 7 returns -1 and 7 against 5 returns 1. other must not
        /// be null.
        /// </summary>
        public int CompareTo(CHECKOUT other)
        {
            if (this._checkOutNo == other._checkOutNo)
                return 0;
            else if (this._checkOutNo > other._checkOutNo)
                return 1;
            else
                return -1;
        }

        #endregion IComparable<CHECKOUT> Members

    }
}
