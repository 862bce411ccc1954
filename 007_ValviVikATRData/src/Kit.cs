using System;
using ValviVik.CribMaster.Data;

using Csla;
using Csla.WORMapper;

using Wilson.ORMapper;

namespace ValviVik.ATR.Data {
	/// <summary>
	/// This is the Wilson ORMapper Implementation of the Kit Object, based on Csla.
	/// This class's database table is called KIT.
	/// This class's key properties are Id.
	/// </summary>
	[Csla.WORMapper.ForceLocal]
	[Serializable(), System.ComponentModel.DataObject(true)]
	public class Kit : PersistBase<Kit>, ISupportCustomFields , IObjectHelper, IComparable<Kit> {
	
		#region class attributes
		
		private int _id;
		
		private string _kitNumber;
		
		private string _kitDescription;
		
		private string _itemNumber;
		
		private Nullable<int> _quantity;
		#endregion //class attributes
		
		#region properties
		[System.ComponentModel.DataObjectField(true, true)] // Primary key
		[System.ComponentModel.ReadOnly(true)]
		public int Id {
			get { return _id; }
			internal set {
				if (_id != value) {
					OnPropertyChanging("Id", _id, "_id");
					_id = value;
					OnPropertyChanged("Id");
				}
			}
		}
		
		[System.ComponentModel.ReadOnly(true)]
		public string KitNumber {
			get { return _kitNumber; }
			internal set {
				if (_kitNumber != value) {
					OnPropertyChanging("KitNumber", _kitNumber, "_kitNumber");
					_kitNumber = value;
					OnPropertyChanged("KitNumber");
				}
			}
		}
		
		public string KitDescription {
			get { return _kitDescription; }
			set {
				if (_kitDescription != value) {
					OnPropertyChanging("KitDescription", _kitDescription, "_kitDescription");
					_kitDescription = value;
					OnPropertyChanged("KitDescription");
				}
			}
		}
		
		public string ItemNumber {
			get { return _itemNumber; }
			set {
				if (_itemNumber != value) {
					OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
					_itemNumber = value;
					OnPropertyChanged("ItemNumber");
				}
			}
		}
		
		public Nullable<int> Quantity {
			get { return _quantity; }
			set {
				if (_quantity != value) {
					OnPropertyChanging("Quantity", _quantity, "_quantity");
					_quantity = value;
					OnPropertyChanged("Quantity");
				}
			}
		}
		#endregion //properties
		
		#region constructors
		protected Kit() { /* require use of factory method */ }
		public Kit(bool startTracking) : base(startTracking){}
		#endregion // constructors
		
		#region primary key methods
		public override object GetPrimaryKeyValue() {
		    return _id;
		}
		
		protected override string GetPrimaryKeyMember()
		{
		    return "_id";
		}
		#endregion //primary key methods
		
		#region IObjectHelper Members
		
		object IObjectHelper.this[string memberName] {
			get {
				switch (memberName) {
					case "_id":
						return _id;
					case "_kitNumber":
						return _kitNumber;
					case "_kitDescription":
						return _kitDescription;
					case "_itemNumber":
						return _itemNumber;
					case "_quantity":
						return _quantity;
					default: return IObjectHelperUnknownGet(memberName);
				}
			}
			set {
				// for unclear reasons the Fill process can cause a lot of activity on setting if there is no
				// mapping member value and the setting value is null, please note that if not handled the
				// error message that will be produced is usually: 'No item mapping for column_name 
				// Could not find any resource appropriate for the specified culture or the neutral culture'
				if (value == null && this.IsLoading)
					return;
				switch (memberName) {
					case "_id":
						_id = (int)value;
						break;
					case "_kitNumber":
						_kitNumber = (string)value;
						break;
					case "_kitDescription":
						_kitDescription = (string)value;
						break;
					case "_itemNumber":
						_itemNumber = (string)value;
						break;
					case "_quantity":
						_quantity = (Nullable<int>)value;
						break;
					default:IObjectHelperUnknownSet(memberName, value); break;
				}
			}
		}
		
		#endregion 
		
		#region IComparable Members
		public int CompareTo(Kit other) {
			int compareValue;
			if (_id == other._id) { compareValue = 0; }
			else if (_id > other._id) { compareValue = 1; }
			else { compareValue = -1; }
			return compareValue;
		}
		#endregion
		
	}
}
