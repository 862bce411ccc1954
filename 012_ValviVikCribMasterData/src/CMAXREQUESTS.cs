/*
 * Holds one request row as a persistable object with eleven fields, among them an integer key, a
 * status, a requesting computer and user, an action, a crib bin, quantities, a batch id and
 * instructions. Each public setter checks for a real change, then calls OnPropertyChanging with
 * the old value and backing field name before assigning and OnPropertyChanged after. The
 * IObjectHelper indexer reads and writes the same backing fields by field name and skips those
 * notifications. The key field _id is also the sort key for CompareTo.
 */
using System;
using System.ComponentModel;

using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
	[System.Serializable()]
	[DataObject( true )]
	public class CMAXREQUESTS : PersistBase<CMAXREQUESTS>, IObjectHelper, IComparable<CMAXREQUESTS>
	{
		/// <summary>
		/// The string "_id" must match GetPrimaryKeyMember and the indexer case labels, because
		/// those look members up by this exact name.
		/// </summary>
		private int _id;
		private int? _status;
		private string _computerName;
		private DateTime? _requestDate;
		private string _requestor;
		private string _action;
		private string _cribBin;
		private int? _quantity;
		private int? _binQuantity;
		private int? _batchID;
		private string _instructions;

		/// <summary>
		/// The setter is internal, so only code in this assembly can change the key; ReadOnly marks
		/// it read-only to designers and binding.
		/// </summary>
		[DataObjectField( true, true )]
		[ReadOnly(true)]
		public int Id
		{
			get { return _id; }
			internal set
			{
				// The equality check means assigning the current value raises no notifications.
				// Every setter below uses the same pattern.
				if ( _id != value )
				{
					OnPropertyChanging( "Id", _id, "_id" );
					_id = value;
					OnPropertyChanged( "Id" );
				}
			}
		}

		public int? Status
		{
			get { return _status; }
			set
			{
				if ( _status != value )
				{
					OnPropertyChanging( "Status", _status, "_status" );
					_status = value;
					OnPropertyChanged( "Status" );
				}
			}
		}

		public string ComputerName
		{
			get { return _computerName; }
			set
			{
				if ( _computerName != value )
				{
					OnPropertyChanging( "ComputerName", _computerName, "_computerName" );
					_computerName = value;
					OnPropertyChanged( "ComputerName" );
				}
			}
		}

		public DateTime? RequestDate
		{
			get { return _requestDate; }
			set
			{
				if ( _requestDate != value )
				{
					OnPropertyChanging( "RequestDate", _requestDate, "_requestDate" );

					_requestDate = value;
					// The field is passed by ref to Utilities.StripMilliseconds after assignment,
					// so the stored value may differ from the value passed in. The change check
					// above compares the caller's value, not the adjusted one.
					Utilities.StripMilliseconds(ref _requestDate);
					OnPropertyChanged( "RequestDate" );
				}
			}
		}

		public string Requestor
		{
			get { return _requestor; }
			set
			{
				if ( _requestor != value )
				{
					OnPropertyChanging( "Requestor", _requestor, "_requestor" );
					_requestor = value;
					OnPropertyChanged( "Requestor" );
				}
			}
		}

		public string Action
		{
			get { return _action; }
			set
			{
				if ( _action != value )
				{
					OnPropertyChanging( "Action", _action, "_action" );
					_action = value;
					OnPropertyChanged( "Action" );
				}
			}
		}

		public string CribBin
		{
			get { return _cribBin; }
			set
			{
				if ( _cribBin != value )
				{
					OnPropertyChanging( "CribBin", _cribBin, "_cribBin" );
					_cribBin = value;
					OnPropertyChanged( "CribBin" );
				}
			}
		}

		public int? Quantity
		{
			get { return _quantity; }
			set
			{
				if ( _quantity != value )
				{
					OnPropertyChanging( "Quantity", _quantity, "_quantity" );
					_quantity = value;
					OnPropertyChanged( "Quantity" );
				}
			}
		}

		public int? BinQuantity
		{
			get { return _binQuantity; }
			set
			{
				if ( _binQuantity != value )
				{
					OnPropertyChanging( "BinQuantity", _binQuantity, "_binQuantity" );
					_binQuantity = value;
					OnPropertyChanged( "BinQuantity" );
				}
			}
		}

		public int? BatchID
		{
			get { return _batchID; }
			set
			{
				if ( _batchID != value )
				{
					OnPropertyChanging( "BatchID", _batchID, "_batchID" );
					_batchID = value;
					OnPropertyChanged( "BatchID" );
				}
			}
		}

		public string Instructions
		{
			get { return _instructions; }
			set
			{
				if ( _instructions != value )
				{
					OnPropertyChanging( "Instructions", _instructions, "_instructions" );
					_instructions = value;
					OnPropertyChanged( "Instructions" );
				}
			}
		}


		// constructors
		protected CMAXREQUESTS() { }
		/// <summary>
		/// startTracking is passed to the base constructor unchanged.
		/// </summary>
		public CMAXREQUESTS( bool startTracking )
			: base( startTracking )
		{ }

		public override object GetPrimaryKeyValue()
		{
			return _id;
		}

		/// <summary>
		/// Returns the backing field name rather than the property name, the form the indexer's
		/// case labels use.
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{
			return "_id";
		}

		#region IObjectHelper

		/// <summary>
		/// Lookups go by backing field name, and any name without a case throws. A new field
		/// therefore needs a case in both the getter and the setter.
		/// </summary>
		object IObjectHelper.this[ string memberName ]
		{
			get
			{
				switch ( memberName )
				{
					case "_id":
						return _id;
					case "_status":
						return _status;
					case "_computerName":
						return _computerName;
					case "_requestDate":
						return _requestDate;
					case "_requestor":
						return _requestor;
					case "_action":
						return _action;
					case "_cribBin":
						return _cribBin;
					case "_quantity":
						return _quantity;
					case "_binQuantity":
						return _binQuantity;
					case "_batchID":
						return _batchID;
					case "_instructions":
						return _instructions;
					default:
						throw new Exception( string.Format( "Mapping: IObjectHelper Get is missing member case {0}", memberName ) );
				}
			}
			set
			{
				// While IsLoading, a null value is ignored and the field keeps what it already
				// held. For a new object that is null for the nullable fields and 0 for _id.
				if ( value == null && IsLoading )
				{ return; } // DO NOT ALLOW SETTING OF COLUMN VALUES TO NULL DURING OBJECT LOAD.

				switch ( memberName )
				{
					case "_id":
						// The cast unboxes, so the boxed type must match exactly: a boxed long for
						// _id throws InvalidCastException.
						_id = (int)value;
						break;
					case "_status":
						_status = (int?)value;
						break;
					case "_computerName":
						_computerName = (string)value;
						break;
					case "_requestDate":
						_requestDate = (DateTime?)value;
						break;
					case "_requestor":
						_requestor = (string)value;
						break;
					case "_action":
						_action = (string)value;
						break;
					case "_cribBin":
						_cribBin = (string)value;
						break;
					case "_quantity":
						_quantity = (int?)value;
						break;
					case "_binQuantity":
						_binQuantity = (int?)value;
						break;
					case "_batchID":
						_batchID = (int?)value;
						break;
					case "_instructions":
						_instructions = (string)value;
						break;
					default:
						throw new Exception( string.Format( "Mapping: IObjectHelper Set is missing member case {0}", memberName ) );
				}
			}
		}
		#endregion
		#region IComparable<CMAXREQUESTS>

		/// <summary>
		/// Orders by Id ascending. For ids 5 and 3 the method returns 1, and for equal ids it
		/// returns 0. other must not be null, since its _id is read directly.
		/// </summary>
		public int CompareTo( CMAXREQUESTS other )
		{
			if ( _id == other._id )
			{
				return 0;
			}
			else
			{
				if ( _id > other._id )
				{
					return 1;
				}
				else
				{
					return -1;
				}
			}

		}
		#endregion
	}
}
