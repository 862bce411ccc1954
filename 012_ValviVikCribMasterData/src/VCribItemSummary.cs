using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Contains the Summary Data for a particular Item accross all the Cribs.
	/// </summary>
	[System.Serializable]
	[System.ComponentModel.DataObject(true)]
	public class VCribItemSummary : RetrieveBase<VCribItemSummary>, Wilson.ORMapper.IObjectHelper
	{
		/// <summary>
		/// Crib and Item together identify a row; the same item appears once for each crib that
		/// stocks it.
		/// </summary>
		private short _crib;

		private string _name;

		private string _item;

		private int? _sumBinQuantity;

		private int? _sumQuantity;

		private int? _sumMonthlyUsage;

		private int? _sumOnOrder;

		private bool? _enableSiteTransfers;

		private string _description1;

		private string _description2;

		private string _mfrNumber;

		private int? _serialized;

		private string _manufacturer;

		private short? _itemType;

		private int? _cINo;

		private int? _classNo;

		private string _cINumber;

		/// <summary>
		/// The key joins crib and item with a hyphen, so the same item in different cribs gives
		/// different keys. For example, crib 12 with item "A100" gives "12-A100". A null or empty
		/// item gives just "12-".
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return Crib.ToString() + "-" + (string.IsNullOrEmpty(Item) == true ? string.Empty : Item);
		}

		/// <summary>Get: Crib - used to map from the Crib table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Crib", 0)]
		public short Crib { get { return _crib; } }

		/// <summary>Get: Name - used to map from the Crib table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Name", 1)]
		public string Name { get { return _name; } }

		/// <summary>Get: Item - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Item Number", 2)]
		public string Item { get { return _item; } }

		/// <summary>Get: SumBinQuantity - used to map from the ItemBinSummary view</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Bin Qty", 3)]
		public int? SumBinQuantity { get { return _sumBinQuantity; } }

		/// <summary>Get: SumQuantity - used to map from the ItemBinSummary view</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Quantity", 4)]
		public int? SumQuantity { get { return _sumQuantity; } }

		/// <summary>Get: SumMonthlyUsage - used to map from the ItemBinSummary view</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Monthly Usage (Computed)", 5)]
		public int? SumMonthlyUsage { get { return _sumMonthlyUsage; } }

		/// <summary>Get: SumOnOrder - used to map from the ItemBinSummary view</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("On Order", 6)]
		public int? SumOnOrder { get { return _sumOnOrder; } }

		/// <summary>Get: EnableSiteTransfers - used to map from the ItemBinSummary view</summary>
		[System.ComponentModel.ReadOnly(true)]
		public bool? EnableSiteTransfers { get { return _enableSiteTransfers; } }

		/// <summary>Get: Description1 - used to map from the Item table</summary>
		[DisplayColumn("Description", 8)]
		public string Description1 { get { return _description1; } }

		/// <summary>Get: Description2 - used to map from the Item table</summary>
		public string Description2 { get { return _description2; } }

		/// <summary>Get: MfrNumber - used to map from the Item table</summary>
		public string MfrNumber { get { return _mfrNumber; } }

		/// <summary>Get: Serialized - used to map from the Item table</summary>
		public int? Serialized { get { return _serialized; } }

		/// <summary>Get: Manufacturer - used to map from the Item table</summary>
		public string Manufacturer { get { return _manufacturer; } }

		/// <summary>Get: ItemType - used to map from the Item table</summary>
		public short? ItemType { get { return _itemType; } }

		/// <summary>Get: CINo - used to map from the Item table</summary>
		[DisplayColumn("CINo", 9)]
		public int? CINo { get { return _cINo; } }

		/// <summary>Get: ClassNo - used to map from the Item table</summary>
		public int? ClassNo { get { return _classNo; } }

		/// <summary>Get: CINumber - used to map from the Item table</summary>
		public string CINumber { get { return _cINumber; } }
		#region IObjectHelper Members

		/// <summary>
		/// The ORMapper reads and writes fields through this indexer by their private field names,
		/// not property names. If a field is renamed or added, both switches below must change to
		/// match the mapping.
		/// </summary>
		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{
			get
			{
				switch(memberName)
				{
					case "_crib": return _crib;
					case "_name": return _name;
					case "_item": return _item;
					case "_sumBinQuantity": return _sumBinQuantity;
					case "_sumQuantity": return _sumQuantity;
					case "_sumMonthlyUsage": return _sumMonthlyUsage;
					case "_sumOnOrder": return _sumOnOrder;
					case "_enableSiteTransfers": return _enableSiteTransfers;
					case "_description1": return _description1;
					case "_description2": return _description2;
					case "_mfrNumber": return _mfrNumber;
					case "_serialized": return _serialized;
					case "_manufacturer": return _manufacturer;
					case "_itemType": return _itemType;
					case "_cINo": return _cINo;
					case "_classNo": return _classNo;
					case "_cINumber": return _cINumber;
					default:
						// An unmapped member name fails loudly here instead of returning null, so
						// a mismatch between the mapping and this class shows up on the first
						// load.
						throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// A database null during loading is skipped, so the field keeps its default. This
				// stops the non-nullable unboxing of _crib from throwing on a null column. Outside
				// loading, a null for _crib still throws.
				if (value == null && this.IsLoading)
					return;

				switch(memberName)
				{
					// An unboxing cast needs a boxed short exactly. A column that arrives as a
					// boxed int throws InvalidCastException here.
					case "_crib": _crib = (short)value; break;
					case "_name": _name = (string)value; break;
					case "_item": _item = (string)value; break;
					// These sums come from a summary view and may be null when no bins exist. They
					// are kept nullable rather than shown as zero.
					case "_sumBinQuantity": _sumBinQuantity = (int?)value; break;
					case "_sumQuantity": _sumQuantity = (int?)value; break;
					case "_sumMonthlyUsage": _sumMonthlyUsage = (int?)value; break;
					case "_sumOnOrder": _sumOnOrder = (int?)value; break;
					case "_enableSiteTransfers": _enableSiteTransfers = (bool?)value; break;
					case "_description1": _description1 = (string)value; break;
					case "_description2": _description2 = (string)value; break;
					case "_mfrNumber": _mfrNumber = (string)value; break;
					case "_serialized": _serialized = (int?)value; break;
					case "_manufacturer": _manufacturer = (string)value; break;
					case "_itemType": _itemType = (short?)value; break;
					case "_cINo": _cINo = (int?)value; break;
					case "_classNo": _classNo = (int?)value; break;
					case "_cINumber": _cINumber = (string)value; break;
					default:
						throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		#endregion

		#region Constructors and Factory Methods

		/// <summary>
		/// Callers cannot construct this directly, so rows only come from the retrieve and mapping
		/// path of the base class.
		/// </summary>
		protected VCribItemSummary()
		{
		}
		#endregion
	}
}
