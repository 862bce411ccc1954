/*
 * Holds one row with an integer Id key, an item number and name, a from-bin and a to-bin, a
 * nullable quantity, and a crib employee number and name. Each setter sends OnPropertyChanging
 * with the old value and field name before the write, and OnPropertyChanged after it. The
 * IObjectHelper indexer lets the mapper move data in and out of the same private fields without
 * those notifications. GetPrimaryKeyValue and GetPrimaryKeyMember expose the key to the base
 * class, and CompareTo orders rows by Id.
 */
using Wilson.ORMapper;
using Wilson;
using System;
using Csla.Data;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// This is a generated base class of <see cref="Transfer"/> business object.
	/// </summary>
	[Serializable()]
	[global::System.ComponentModel.DataObject(true)]
	public class Transfer : PersistBase<Transfer>, IObjectHelper, IComparable<Transfer>
	{
		#region Persistence of object
		#region Validation Rules
		#endregion
		#region Authorization Rules
		#endregion
		#region Factory Methods
		#endregion
		#region Transaction Wrapper
		#endregion
		#region Data Access
		#endregion
		#endregion

		#region Properties

		private int _id;
		/// <summary>
		/// The primary key column.
		/// </summary>
		[global::System.ComponentModel.DataObjectField(true, true)]
		[ReadOnly(true)]
		public int Id
		{
			get { return _id; }
			// Internal, so only this assembly can assign the key through the property; the indexer
			// path also writes _id directly.
			internal set
			{
				if (_id != value)
				{
					// Passing "_id" ties the notification to the same field-name key that the
					// indexer and GetPrimaryKeyMember use.
					OnPropertyChanging("Id", _id, "_id");
					_id = value;
					OnPropertyChanged("Id");
				}
			}
		}
		
		private System.String _cribEmplNumber;
		public System.String CribEmplNumber
		{
			get { return _cribEmplNumber; }
			set
			{
				if (_cribEmplNumber != value)
				{
					OnPropertyChanging("CribEmplNumber", _cribEmplNumber, "_cribEmplNumber");
					_cribEmplNumber = value;
					OnPropertyChanged("CribEmplNumber");
				}
			}
		}
		
		private System.String _cribEmplName;
		public System.String CribEmplName
		{
			get { return _cribEmplName; }
			set
			{
				if (_cribEmplName != value)
				{
					OnPropertyChanging("CribEmplName", _cribEmplName, "_cribEmplName");
					_cribEmplName = value;
					OnPropertyChanged("CribEmplName");
				}
			}
		}
		
		private System.String _itemNumber;
		public System.String ItemNumber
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
		
		private System.String _itemName;
		public System.String ItemName
		{
			get { return _itemName; }
			set
			{
				if (_itemName != value)
				{
					OnPropertyChanging("ItemName", _itemName, "_itemName");
					_itemName = value;
					OnPropertyChanged("ItemName");
				}
			}
		}
		
		private System.String _fromBin;
		public System.String FromBin
		{
			get { return _fromBin; }
			set
			{
				if (_fromBin != value)
				{
					OnPropertyChanging("FromBin", _fromBin, "_fromBin");
					_fromBin = value;
					OnPropertyChanged("FromBin");
				}
			}
		}
		
		private System.String _toBin;
		public System.String ToBin
		{
			get { return _toBin; }
			set
			{
				if (_toBin != value)
				{
					OnPropertyChanging("ToBin", _toBin, "_toBin");
					_toBin = value;
					OnPropertyChanged("ToBin");
				}
			}
		}
		
		/// <summary>
		/// Quantity is nullable, so a row can exist with no quantity. The lifted != treats a move
		/// from null to 0 as a change.
		/// </summary>
		private System.Int32? _quantity;
		public System.Int32? Quantity
		{
			get { return _quantity; }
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
		#endregion
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Transfer"/> class.
		/// </summary>
		protected Transfer() { /* require use of factory method */ }

		/// <summary>
		/// The startTracking flag is handed straight to the base constructor; the protected
		/// parameterless one stays for factory use.
		/// </summary>
		public Transfer(bool startTracking) : base(startTracking) { }
		
		#endregion
		#region GetPrimaryKeyValue

		/// <summary>
		/// Returns value of primary key.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			// Returns the key boxed as object; GetPrimaryKeyMember names "_id", the field that
			// holds it.
			return _id;
		}

		/// <summary>
		/// Returns primary key member name.
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{
			return "_id";
		}
		#endregion

#region IObjectHelper Members
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_id": return _id;
					case "_cribEmplNumber": return _cribEmplNumber;
					case "_cribEmplName": return _cribEmplName;
					case "_itemNumber": return _itemNumber;
					case "_itemName": return _itemName;
					case "_fromBin": return _fromBin;
					case "_toBin": return _toBin;
					case "_quantity": return _quantity;
					default: throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			
			set
			{
				// Nulls are dropped only while IsLoading is true. Otherwise a null for _id throws
				// NullReferenceException on unboxing, while the string fields and _quantity simply
				// become null.
				if (value == null && IsLoading)
				{
					return;
				}

				switch (memberName)
				{
					case "_id":
					_id = (System.Int32)value;
					break;
					case "_cribEmplNumber":
					_cribEmplNumber = (System.String)value;
					break;
					case "_cribEmplName":
					_cribEmplName = (System.String)value;
					break;
					case "_itemNumber":
					_itemNumber = (System.String)value;
					break;
					case "_itemName":
					_itemName = (System.String)value;
					break;
					case "_fromBin":
					_fromBin = (System.String)value;
					break;
					case "_toBin":
					_toBin = (System.String)value;
					break;
					case "_quantity":
					_quantity = (System.Int32?)value;
					break;
					default: throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}
		#endregion
		#region Implementation of IComparable

		/// <summary>
		/// Compares by Id only, in ascending order: Ids 12 and 7 return 1, 7 and 12 return -1, and
		/// equal Ids return 0 even when other fields differ. A null other throws
		/// NullReferenceException.
		/// </summary>
		public int CompareTo(Transfer other)
		{
			if (_id == other._id)
			{
				return 0;
			}
			else
			{
			    return _id > other._id ? 1 : -1;
			}
		}

		#endregion
	}
} 
