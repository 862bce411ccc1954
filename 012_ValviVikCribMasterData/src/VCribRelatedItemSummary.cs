using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Contains the Summary Data for a particular Item in a view of cribs.
	/// </summary>
	[System.Serializable]
	[System.ComponentModel.DataObject(true)]
	public class VCribRelatedItemSummary : RetrieveBase<VCribRelatedItemSummary>, IXRefUsage, Wilson.ORMapper.IObjectHelper
	{
		private string _description1;

		private string _description2;

		private decimal? _price;

		private string _vendorNumber;

		private string _accessCode;

		private string _accessCodeEx;

		private short? _itemType;

		private string _itemClass;

		private string _reworkedItemNumber;

		private string _uPCCode;

		private string _comments;

		private short? _priceType;

		private string _manufacturer;

		private string _mfrNumber;

		private int? _defaultQty;

		private short? _restricted;

		private string _itemStatusCode;

		/// <summary>
		/// _trackLotNumber is a plain bool. A null column while loading is skipped and leaves it
		/// false, so false cannot be told apart from a missing value.
		/// </summary>
		private bool _trackLotNumber;

		private int? _cINo;

		private int? _classNo;

		private int? _cIRevision;

		private string _cINumber;

		private byte? _itemFODControl;

		private int? _altVendorNo;

		private byte? _requiresInspection;

		private bool? _inactiveItem;

		private string _issueUnitOfMeasure;

		/// <summary>
		/// ItemRelationshipId is non-nullable because it forms half of the row key.
		/// </summary>
		private int _itemRelationshipId;

		private string _relatedItemNumber;

		private string _itemNumber;

		private int? _relatedQuantity;

		private short _crib;

		private string _name;

		private int? _sumBinQuantity;

		private int? _sumQuantity;

		private int? _sumMonthlyUsage;

		private int? _sumOnOrder;

		private bool? _enableSiteTransfers;

		private int? _relationshipTypeId;

		private string _relationshipCode;

		private string _specialInstructions;

		private string _relationshipTypeName;

		private bool? _predefined;

		private int? _usageType;

		private int? _precedence;

		/// <summary>
		/// The key pairs crib with the relationship id rather than an item number, so one item with
		/// several cross-references in the same crib still gives distinct keys. For example, crib 3
		/// with relationship 57 gives "3-57". Both parts are value types, so the key never has an
		/// empty half.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return Crib.ToString() + "-" + ItemRelationshipId.ToString();
		}

		#region IXRefUsage Members

		/// <summary>
		/// These rows summarise a crib with no single bin, so the interface gets an empty string
		/// rather than null. Consumers can use it without a null check.
		/// </summary>
		string IXRefUsage.CribBin { get { return string.Empty; } }

		#endregion IXRefUsage Members

		/// <summary>Get: Description1 - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Description", 7)]
		public string Description1 { get { return _description1; } }

		/// <summary>Get: Description2 - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Description2", 8)]
		public string Description2 { get { return _description2; } }

		/// <summary>Get: Price - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public decimal? Price { get { return _price; } }

		/// <summary>Get: VendorNumber - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public string VendorNumber { get { return _vendorNumber; } }

		/// <summary>Get: AccessCode - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public string AccessCode { get { return _accessCode; } }

		/// <summary>Get: AccessCodeEx - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public string AccessCodeEx { get { return _accessCodeEx; } }

		/// <summary>Get: ItemType - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public short? ItemType { get { return _itemType; } }

		/// <summary>Get: ItemClass - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Group", 6)]
		public string ItemClass { get { return _itemClass; } }

		/// <summary>Get: ReworkedItemNumber - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public string ReworkedItemNumber { get { return _reworkedItemNumber; } }

		/// <summary>Get: UPCCode - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public string UPCCode { get { return _uPCCode; } }

		/// <summary>Get: Comments - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Comment", 11)]
		public string Comments { get { return _comments; } }

		/// <summary>Get: PriceType - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public short? PriceType { get { return _priceType; } }

		/// <summary>Get: Manufacturer - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Manufacturer", 13)]
		public string Manufacturer { get { return _manufacturer; } }

		/// <summary>Get: MfrNumber - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Mfr #", 12)]
		public string MfrNumber { get { return _mfrNumber; } }

		/// <summary>Get: DefaultQty - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public int? DefaultQty { get { return _defaultQty; } }

		/// <summary>Get: Restricted - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public short? Restricted { get { return _restricted; } }

		/// <summary>Get: ItemStatusCode - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public string ItemStatusCode { get { return _itemStatusCode; } }

		/// <summary>Get: TrackLotNumber - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public bool TrackLotNumber { get { return _trackLotNumber; } }

		/// <summary>Get: CINo - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public int? CINo { get { return _cINo; } }

		/// <summary>Get: ClassNo - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public int? ClassNo { get { return _classNo; } }

		/// <summary>Get: CIRevision - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public int? CIRevision { get { return _cIRevision; } }

		/// <summary>Get: CINumber - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public string CINumber { get { return _cINumber; } }

		/// <summary>Get: ItemFODControl - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public byte? ItemFODControl { get { return _itemFODControl; } }

		/// <summary>Get: AltVendorNo - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public int? AltVendorNo { get { return _altVendorNo; } }

		/// <summary>Get: RequiresInspection - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Force Inspection", 16)]
		public byte? RequiresInspection { get { return _requiresInspection; } }

		/// <summary>Get: InactiveItem - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public bool? InactiveItem { get { return _inactiveItem; } }

		/// <summary>Get: IssueUnitOfMeasure - used to map from the Item table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public string IssueUnitOfMeasure { get { return _issueUnitOfMeasure; } }

		/// <summary>Get: ItemRelationshipId - used to map from the ItemRelationship table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public int ItemRelationshipId { get { return _itemRelationshipId; } }

		/// <summary>Get: RelatedItemNumber - used to map from the ItemRelationship table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("X-Ref Item", 2)]
		public string RelatedItemNumber { get { return _relatedItemNumber; } }

		/// <summary>Get: ItemNumber - used to map from the ItemRelationship table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Item", 1)]
		public string ItemNumber { get { return _itemNumber; } }

		/// <summary>Get: RelatedQuantity - used to map from the ItemRelationship table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public int? RelatedQuantity { get { return _relatedQuantity; } }

		/// <summary>Get: Crib - used to map from the Crib table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Crib", 4)]
		public short Crib { get { return _crib; } }

		/// <summary>Get: Name - used to map from the Crib table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Name", 5)]
		public string Name { get { return _name; } }

		/// <summary>Get: SumBinQuantity - used to map from a ItemBinSummary view</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Bin Qty (Total)", 3)]
		public int? SumBinQuantity { get { return _sumBinQuantity; } }

		/// <summary>Get: SumQuantity - used to map from the Crib table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public int? SumQuantity { get { return _sumQuantity; } }

		/// <summary>Get: SumMonthlyUsage - used to map from the Crib table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Monthly Usage (Computed)", 10)]
		public int? SumMonthlyUsage { get { return _sumMonthlyUsage; } }

		/// <summary>Get: SumOnOrder - used to map from the Crib table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("On Order", 9)]
		public int? SumOnOrder { get { return _sumOnOrder; } }

		/// <summary>Get: EnableSiteTransfers - used to map from the Crib table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public bool? EnableSiteTransfers { get { return _enableSiteTransfers; } }

		/// <summary>Get: RelationshipTypeId - used to map from the ItemRelationshipType table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public int? RelationshipTypeId { get { return _relationshipTypeId; } }

		/// <summary>Get: RelationshipCode - used to map from the ItemRelationshipType table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Relation Code", 14)]
		public string RelationshipCode { get { return _relationshipCode; } }

		/// <summary>Get: SpecialInstructions - used to map from the ItemRelationshipType table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public string SpecialInstructions { get { return _specialInstructions; } }

		/// <summary>Get: RelationshipTypeName - used to map from the ItemRelationshipType table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Relation Type", 0)]
		public string RelationshipTypeName { get { return _relationshipTypeName; } }

		/// <summary>Get: Predefined - used to map from the ItemRelationshipType table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public bool? Predefined { get { return _predefined; } }

		/// <summary>Get: UsageType - used to map from the ItemRelationshipType table</summary>
		[System.ComponentModel.ReadOnly(true)]
		public int? UsageType { get { return _usageType; } }

		/// <summary>Get: Precedence - used to map from the ItemRelationshipType table</summary>
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Precedence", 15)]
		public int? Precedence { get { return _precedence; } }
		#region IObjectHelper Members

		/// <summary>
		/// The ORMapper addresses fields by their private names through this indexer. Every mapped
		/// field needs a matching case in both the getter and the setter, or loading fails at the
		/// default branch.
		/// </summary>
		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{
			get
			{
				switch(memberName)
				{
					case "_description1": return _description1;
					case "_description2": return _description2;
					case "_price": return _price;
					case "_vendorNumber": return _vendorNumber;
					case "_accessCode": return _accessCode;
					case "_accessCodeEx": return _accessCodeEx;
					case "_itemType": return _itemType;
					case "_itemClass": return _itemClass;
					case "_reworkedItemNumber": return _reworkedItemNumber;
					case "_uPCCode": return _uPCCode;
					case "_comments": return _comments;
					case "_priceType": return _priceType;
					case "_manufacturer": return _manufacturer;
					case "_mfrNumber": return _mfrNumber;
					case "_defaultQty": return _defaultQty;
					case "_restricted": return _restricted;
					case "_itemStatusCode": return _itemStatusCode;
					case "_trackLotNumber": return _trackLotNumber;
					case "_cINo": return _cINo;
					case "_classNo": return _classNo;
					case "_cIRevision": return _cIRevision;
					case "_cINumber": return _cINumber;
					case "_itemFODControl": return _itemFODControl;
					case "_altVendorNo": return _altVendorNo;
					case "_requiresInspection": return _requiresInspection;
					case "_inactiveItem": return _inactiveItem;
					case "_issueUnitOfMeasure": return _issueUnitOfMeasure;
					case "_itemRelationshipId": return _itemRelationshipId;
					case "_relatedItemNumber": return _relatedItemNumber;
					case "_itemNumber": return _itemNumber;
					case "_relatedQuantity": return _relatedQuantity;
					case "_crib": return _crib;
					case "_name": return _name;
					case "_sumBinQuantity": return _sumBinQuantity;
					case "_sumQuantity": return _sumQuantity;
					case "_sumMonthlyUsage": return _sumMonthlyUsage;
					case "_sumOnOrder": return _sumOnOrder;
					case "_enableSiteTransfers": return _enableSiteTransfers;
					case "_relationshipTypeId": return _relationshipTypeId;
					case "_relationshipCode": return _relationshipCode;
					case "_specialInstructions": return _specialInstructions;
					case "_relationshipTypeName": return _relationshipTypeName;
					case "_predefined": return _predefined;
					case "_usageType": return _usageType;
					case "_precedence": return _precedence;
					default:
						// An unknown member name throws instead of returning null, so a mapping
						// entry with no case here surfaces immediately.
						throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// During loading, database nulls are ignored and the fields keep their defaults.
				// This keeps the non-nullable casts for _trackLotNumber, _itemRelationshipId and
				// _crib from throwing on null columns. Outside loading, a null reaching those
				// cases throws on unboxing.
				if (value == null && this.IsLoading)
					return;

				switch(memberName)
				{
					case "_description1": _description1 = (string)value; break;
					case "_description2": _description2 = (string)value; break;
					// An unboxing cast must match the boxed type exactly. Price needs a boxed
					// decimal, and a double from the reader would throw InvalidCastException.
					case "_price": _price = (decimal?)value; break;
					case "_vendorNumber": _vendorNumber = (string)value; break;
					case "_accessCode": _accessCode = (string)value; break;
					case "_accessCodeEx": _accessCodeEx = (string)value; break;
					case "_itemType": _itemType = (short?)value; break;
					case "_itemClass": _itemClass = (string)value; break;
					case "_reworkedItemNumber": _reworkedItemNumber = (string)value; break;
					case "_uPCCode": _uPCCode = (string)value; break;
					case "_comments": _comments = (string)value; break;
					case "_priceType": _priceType = (short?)value; break;
					case "_manufacturer": _manufacturer = (string)value; break;
					case "_mfrNumber": _mfrNumber = (string)value; break;
					case "_defaultQty": _defaultQty = (int?)value; break;
					case "_restricted": _restricted = (short?)value; break;
					case "_itemStatusCode": _itemStatusCode = (string)value; break;
					// Non-nullable bool: a null is only tolerated while IsLoading is true, through
					// the guard above.
					case "_trackLotNumber": _trackLotNumber = (bool)value; break;
					case "_cINo": _cINo = (int?)value; break;
					case "_classNo": _classNo = (int?)value; break;
					case "_cIRevision": _cIRevision = (int?)value; break;
					case "_cINumber": _cINumber = (string)value; break;
					// Both _itemFODControl and _requiresInspection expect a boxed byte, so the
					// column must come back as a tinyint-sized value. A boxed int or bool throws
					// here.
					case "_itemFODControl": _itemFODControl = (byte?)value; break;
					case "_altVendorNo": _altVendorNo = (int?)value; break;
					case "_requiresInspection": _requiresInspection = (byte?)value; break;
					case "_inactiveItem": _inactiveItem = (bool?)value; break;
					case "_issueUnitOfMeasure": _issueUnitOfMeasure = (string)value; break;
					// This is the key field and is non-nullable. A null outside loading throws,
					// and a null during loading leaves it 0, which gives keys such as "3-0".
					case "_itemRelationshipId": _itemRelationshipId = (int)value; break;
					case "_relatedItemNumber": _relatedItemNumber = (string)value; break;
					case "_itemNumber": _itemNumber = (string)value; break;
					case "_relatedQuantity": _relatedQuantity = (int?)value; break;
					// A short cast requires a boxed short from the reader, matching the type used
					// by the crib key.
					case "_crib": _crib = (short)value; break;
					case "_name": _name = (string)value; break;
					case "_sumBinQuantity": _sumBinQuantity = (int?)value; break;
					case "_sumQuantity": _sumQuantity = (int?)value; break;
					case "_sumMonthlyUsage": _sumMonthlyUsage = (int?)value; break;
					case "_sumOnOrder": _sumOnOrder = (int?)value; break;
					case "_enableSiteTransfers": _enableSiteTransfers = (bool?)value; break;
					case "_relationshipTypeId": _relationshipTypeId = (int?)value; break;
					case "_relationshipCode": _relationshipCode = (string)value; break;
					case "_specialInstructions": _specialInstructions = (string)value; break;
					case "_relationshipTypeName": _relationshipTypeName = (string)value; break;
					case "_predefined": _predefined = (bool?)value; break;
					case "_usageType": _usageType = (int?)value; break;
					case "_precedence": _precedence = (int?)value; break;
					default:
						throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		#endregion

		#region Constructors and Factory Methods

		/// <summary>
		/// The protected constructor keeps construction inside the base retrieve and mapping path.
		/// Callers cannot build partially filled rows.
		/// </summary>
		protected VCribRelatedItemSummary()
		{
		}
		#endregion
	}
}
