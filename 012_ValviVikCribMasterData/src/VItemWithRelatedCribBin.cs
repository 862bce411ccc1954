using System;
using System.ComponentModel;
using Csla;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// This class is persisted in database <b>by SQL</b>.
    /// </summary>
    [DataObject(true)]
    [Serializable()]	
    public class VItemWithRelatedCribBin : RetrieveBase<VItemWithRelatedCribBin>, IXRefUsage, IObjectHelper
    {
		/// <summary>
		/// Member _itemNumber is mapped to database column.
		/// </summary>
		private string _itemNumber;

		/// <summary>
		/// Member _description1 is mapped to database column.
		/// </summary>
		private string _description1;
		
		/// <summary>
		/// Member _description2 is mapped to database column.
		/// </summary>
		private string _description2;
		
		/// <summary>
		/// Member _price is mapped to database column.
		/// </summary>
		private decimal? _price;
		
		/// <summary>
		/// Member _accessCode is mapped to database column.
		/// </summary>
		private string _accessCode;
		
		/// <summary>
		/// Member _accessCodeEx is mapped to database column.
		/// </summary>
		private string _accessCodeEx;
		
		/// <summary>
		/// Member _vendorNumber is mapped to database column.
		/// </summary>
		private string _vendorNumber;
		
		/// <summary>
		/// Member _itemType is mapped to database column.
		/// </summary>
		private short? _itemType;
		
		/// <summary>
		/// Member _itemClass is mapped to database column.
		/// </summary>
		private string _itemClass;
		
		/// <summary>
		/// Member _reworkedItemNumber is mapped to database column.
		/// </summary>
		private string _reworkedItemNumber;
		
		/// <summary>
		/// Member _uPCCode is mapped to database column.
		/// </summary>
		private string _uPCCode;
		
		/// <summary>
		/// Member _comments is mapped to database column.
		/// </summary>
		private string _comments;
		
		/// <summary>
		/// Member _serialized is mapped to database column.
		/// </summary>
		private int? _serialized;
		
		/// <summary>
		/// Member _priceType is mapped to database column.
		/// </summary>
		private short? _priceType;
		
		/// <summary>
		/// Member _manufacturer is mapped to database column.
		/// </summary>
		private string _manufacturer;
		
		/// <summary>
		/// Member _mfrNumber is mapped to database column.
		/// </summary>
		private string _mfrNumber;
		
		/// <summary>
		/// Member _defaultQty is mapped to database column.
		/// </summary>
		private int? _defaultQty;
		
		/// <summary>
		/// Member _restricted is mapped to database column.
		/// </summary>
		private short? _restricted;
		
		/// <summary>
		/// Member _itemStatusCode is mapped to database column.
		/// </summary>
		private string _itemStatusCode;
		
		/// <summary>
		/// Member _trackLotNumber is mapped to database column.
		/// </summary>
		private bool _trackLotNumber;
		
		/// <summary>
		/// Member _cINo is mapped to database column.
		/// </summary>
		private int? _cINo;
		
		/// <summary>
		/// Member _classNo is mapped to database column.
		/// </summary>
		private int? _classNo;
		
		/// <summary>
		/// Member _cIRevision is mapped to database column.
		/// </summary>
		private int? _cIRevision;
		
		/// <summary>
		/// Member _cINumber is mapped to database column.
		/// </summary>
		private string _cINumber;
		
		/// <summary>
		/// Member _useCheckList is mapped to database column.
		/// </summary>
		private bool? _useCheckList;
		
		/// <summary>
		/// Member _itemFODControl is mapped to database column.
		/// </summary>
		private byte? _itemFODControl;
		
		/// <summary>
		/// Member _altVendorNo is mapped to database column.
		/// </summary>
		private int? _altVendorNo;
		
		/// <summary>
		/// Member _requiresInspection is mapped to database column.
		/// </summary>
		private byte? _requiresInspection;
		
		/// <summary>
		/// Member _inactiveItem is mapped to database column.
		/// </summary>
		private bool? _inactiveItem;
		
		/// <summary>
		/// Member _issueUnitOfMeasure is mapped to database column.
		/// </summary>
		private string _issueUnitOfMeasure;
		
		/// <summary>
		/// Member _itemRelationshipId is mapped to database column.
		/// </summary>
		private int _itemRelationshipId;
		
		/// <summary>
		/// Member _relatedItemNumber is mapped to database column.
		/// </summary>
		private string _relatedItemNumber;
		
		/// <summary>
		/// Member _relatedQuantity is mapped to database column.
		/// </summary>
		private int? _relatedQuantity;
		
		/// <summary>
		/// Member _precedence is mapped to database column.
		/// </summary>
		private int? _precedence;
		
		/// <summary>
		/// Member _relationshipCode is mapped to database column.
		/// </summary>
		private string _relationshipCode;
		
		/// <summary>
		/// Member _relationshipComment is mapped to database column.
		/// </summary>
		private string _relationshipComment;
		
		/// <summary>
		/// Member _specialInstructions is mapped to database column.
		/// </summary>
		private string _specialInstructions;
		
		/// <summary>
		/// Member _relationshipWODefNo is mapped to database column.
		/// </summary>
		private int? _relationshipWODefNo;
		
		/// <summary>
		/// Member _relationshipTypeId is mapped to database column.
		/// </summary>
		private int _relationshipTypeId;
		
		/// <summary>
		/// Member _relationshipTypeName is mapped to database column.
		/// </summary>
		private string _relationshipTypeName;
		
		/// <summary>
		/// Member _predefined is mapped to database column.
		/// </summary>
		private bool? _predefined;
		
		/// <summary>
		/// Member _usageType is mapped to database column.
		/// </summary>
		private int? _usageType;
		
		/// <summary>
		/// Member _cribBin is mapped to database column.
		/// </summary>
		private string _cribBin;
		
		/// <summary>
		/// Member _crib is mapped to database column.
		/// </summary>
		private short _crib;
		
		/// <summary>
		/// Member _binQuantity is mapped to database column.
		/// </summary>
		private int? _binQuantity;
		
		/// <summary>
		/// Member _quantity is mapped to database column.
		/// </summary>
		private int? _quantity;
		
		/// <summary>
		/// Member _onOrder is mapped to database column.
		/// </summary>
		private int? _onOrder;
		
		/// <summary>
		/// Member _binComments is mapped to database column.
		/// </summary>
		private string _binComments;
		
		/// <summary>
		/// Member _stopOrdering is mapped to database column.
		/// </summary>
		private bool _stopOrdering;
		
		/// <summary>
		/// Member _binCapacity is mapped to database column.
		/// </summary>
		private int? _binCapacity;
		
		/// <summary>
		/// Member _pendingRework is mapped to database column.
		/// </summary>
		private int? _pendingRework;

		/// <summary>
		/// Class user is inherited from PersistBase that has database mapping class meta file., or inherit RetrieveBase
		/// </summary>
		/// <returns></returns>
        public override object GetPrimaryKeyValue()
        {
            // The key joins the bin and the relationship id because an item can appear once per
            // bin and once per relationship. For example, bin "01-A3" with relationship 57 gives
            // "01-A3 (57)". A null CribBin throws here.
            return CribBin.ToString() + " (" + ItemRelationshipId.ToString() + ")";
        }
		#region ItemNumber property

		/// <summary>
		/// The second DisplayColumn argument sets the grid position. Positions run from 0 to 15
		/// across this class, and each property holds a different one.
		/// </summary>
		[DisplayColumn("Item", 1)]
		/// <summary>
		/// Readonly property ItemNumber.
		/// </summary>
		/// <value>Value of _itemNumber</value>
		[ReadOnly (true)]
		public string ItemNumber
		{
			get { return _itemNumber; }
			}
			#endregion

		#region Description1 property

		[DisplayColumn("Description", 6)]
		/// <summary>
		/// Readonly property Description1.
		/// </summary>
		/// <value>Value of _description1</value>
		[ReadOnly (true)]
		public string Description1
		{
			get { return _description1; }
			}
			#endregion

		#region Description2 property

		[DisplayColumn("Description2", 7)]
		/// <summary>
		/// Readonly property Description2.
		/// </summary>
		/// <value>Value of _description2</value>
		[ReadOnly (true)]
		public string Description2
		{
			get { return _description2; }
			}
			#endregion

		#region Price property

		/// <summary>
		/// Readonly property Price.
		/// </summary>
		/// <value>Value of _price</value>
		[ReadOnly (true)]
		public decimal? Price
		{
			get { return _price; }
			}
			#endregion

		#region AccessCode property

		/// <summary>
		/// Readonly property AccessCode.
		/// </summary>
		/// <value>Value of _accessCode</value>
		[ReadOnly (true)]
		public string AccessCode
		{
			get { return _accessCode; }
			}
			#endregion

		#region AccessCodeEx property

		/// <summary>
		/// Readonly property AccessCodeEx.
		/// </summary>
		/// <value>Value of _accessCodeEx</value>
		[ReadOnly (true)]
		public string AccessCodeEx
		{
			get { return _accessCodeEx; }
			}
			#endregion

		#region VendorNumber property

		/// <summary>
		/// Readonly property VendorNumber.
		/// </summary>
		/// <value>Value of _vendorNumber</value>
		[ReadOnly (true)]
		public string VendorNumber
		{
			get { return _vendorNumber; }
			}
			#endregion

		#region ItemType property

		/// <summary>
		/// Readonly property ItemType.
		/// </summary>
		/// <value>Value of _itemType</value>
		[ReadOnly (true)]
		public short? ItemType
		{
			get { return _itemType; }
			}
			#endregion

		#region ItemClass property

		[DisplayColumn("Group", 4)]
		/// <summary>
		/// Readonly property ItemClass.
		/// </summary>
		/// <value>Value of _itemClass</value>
		[ReadOnly (true)]
		public string ItemClass
		{
			get { return _itemClass; }
			}
			#endregion

		#region ReworkedItemNumber property

		/// <summary>
		/// Readonly property ReworkedItemNumber.
		/// </summary>
		/// <value>Value of _reworkedItemNumber</value>
		[ReadOnly (true)]
		public string ReworkedItemNumber
		{
			get { return _reworkedItemNumber; }
			}
			#endregion

		#region UPCCode property

		/// <summary>
		/// Readonly property UPCCode.
		/// </summary>
		/// <value>Value of _uPCCode</value>
		[ReadOnly (true)]
		public string UPCCode
		{
			get { return _uPCCode; }
			}
			#endregion

		#region Comments property

		[DisplayColumn("Comment", 10)]
		/// <summary>
		/// Readonly property Comments.
		/// </summary>
		/// <value>Value of _comments</value>
		[ReadOnly (true)]
		public string Comments
		{
			get { return _comments; }
			}
			#endregion

		#region Serialized property

		/// <summary>
		/// Readonly property Serialized.
		/// </summary>
		/// <value>Value of _serialized</value>
		[ReadOnly (true)]
		public int? Serialized
		{
			get { return _serialized; }
			}
			#endregion

		#region PriceType property

		/// <summary>
		/// Readonly property PriceType.
		/// </summary>
		/// <value>Value of _priceType</value>
		[ReadOnly (true)]
		public short? PriceType
		{
			get { return _priceType; }
			}
			#endregion

		#region Manufacturer property

		[DisplayColumn("Manufacturer", 12)]
		/// <summary>
		/// Readonly property Manufacturer.
		/// </summary>
		/// <value>Value of _manufacturer</value>
		[ReadOnly (true)]
		public string Manufacturer
		{
			get { return _manufacturer; }
			}
			#endregion

		#region MfrNumber property

		[DisplayColumn("Mfr#", 11)]
		/// <summary>
		/// Readonly property MfrNumber.
		/// </summary>
		/// <value>Value of _mfrNumber</value>
		[ReadOnly (true)]
		public string MfrNumber
		{
			get { return _mfrNumber; }
			}
			#endregion

		#region DefaultQty property

		/// <summary>
		/// Readonly property DefaultQty.
		/// </summary>
		/// <value>Value of _defaultQty</value>
		[ReadOnly (true)]
		public int? DefaultQty
		{
			get { return _defaultQty; }
			}
			#endregion

		#region Restricted property

		/// <summary>
		/// Readonly property Restricted.
		/// </summary>
		/// <value>Value of _restricted</value>
		[ReadOnly (true)]
		public short? Restricted
		{
			get { return _restricted; }
			}
			#endregion

		#region ItemStatusCode property

		/// <summary>
		/// Readonly property ItemStatusCode.
		/// </summary>
		/// <value>Value of _itemStatusCode</value>
		[ReadOnly (true)]
		public string ItemStatusCode
		{
			get { return _itemStatusCode; }
			}
			#endregion

		#region TrackLotNumber property

		/// <summary>
		/// Readonly property TrackLotNumber.
		/// </summary>
		/// <value>Value of _trackLotNumber</value>
		[ReadOnly (true)]
		public bool TrackLotNumber
		{
			get { return _trackLotNumber; }
			}
			#endregion

		#region CINo property

		/// <summary>
		/// Readonly property CINo.
		/// </summary>
		/// <value>Value of _cINo</value>
		[ReadOnly (true)]
		public int? CINo
		{
			get { return _cINo; }
			}
			#endregion

		#region ClassNo property

		/// <summary>
		/// Readonly property ClassNo.
		/// </summary>
		/// <value>Value of _classNo</value>
		[ReadOnly (true)]
		public int? ClassNo
		{
			get { return _classNo; }
			}
			#endregion

		#region CIRevision property

		/// <summary>
		/// Readonly property CIRevision.
		/// </summary>
		/// <value>Value of _cIRevision</value>
		[ReadOnly (true)]
		public int? CIRevision
		{
			get { return _cIRevision; }
			}
			#endregion

		#region CINumber property

		/// <summary>
		/// Readonly property CINumber.
		/// </summary>
		/// <value>Value of _cINumber</value>
		[ReadOnly (true)]
		public string CINumber
		{
			get { return _cINumber; }
			}
			#endregion

		#region UseCheckList property

		/// <summary>
		/// Readonly property UseCheckList.
		/// </summary>
		/// <value>Value of _useCheckList</value>
		[ReadOnly (true)]
		public bool? UseCheckList
		{
			get { return _useCheckList; }
			}
			#endregion

		#region ItemFODControl property

		/// <summary>
		/// Readonly property ItemFODControl.
		/// </summary>
		/// <value>Value of _itemFODControl</value>
		[ReadOnly (true)]
		public byte? ItemFODControl
		{
			get { return _itemFODControl; }
			}
			#endregion

		#region AltVendorNo property

		/// <summary>
		/// Readonly property AltVendorNo.
		/// </summary>
		/// <value>Value of _altVendorNo</value>
		[ReadOnly (true)]
		public int? AltVendorNo
		{
			get { return _altVendorNo; }
			}
			#endregion

		#region RequiresInspection property

		/// <summary>
		/// The byte value is shown as a column, at the last position, 15.
		/// </summary>
		[DisplayColumn("Force Inspection", 15)]
		/// <summary>
		/// Readonly property RequiresInspection.
		/// </summary>
		/// <value>Value of _requiresInspection</value>
		[ReadOnly (true)]
		public byte? RequiresInspection
		{
			get { return _requiresInspection; }
			}
			#endregion

		#region InactiveItem property

		/// <summary>
		/// Readonly property InactiveItem.
		/// </summary>
		/// <value>Value of _inactiveItem</value>
		[ReadOnly (true)]
		public bool? InactiveItem
		{
			get { return _inactiveItem; }
			}
			#endregion

		#region IssueUnitOfMeasure property

		/// <summary>
		/// Readonly property IssueUnitOfMeasure.
		/// </summary>
		/// <value>Value of _issueUnitOfMeasure</value>
		[ReadOnly (true)]
		public string IssueUnitOfMeasure
		{
			get { return _issueUnitOfMeasure; }
			}
			#endregion

		#region ItemRelationshipId property

		/// <summary>
		/// Readonly property ItemRelationshipId.
		/// </summary>
		/// <value>Value of _itemRelationshipId</value>
		[ReadOnly (true)]
		public int ItemRelationshipId
		{
			// This value is part of the key built by GetPrimaryKeyValue. It is a non-nullable int,
			// so a row without a relationship would keep 0.
			get { return _itemRelationshipId; }
			}
			#endregion

		#region RelatedItemNumber property

		/// <summary>
		/// The cross-referenced item shows right after the item itself, at position 2.
		/// </summary>
		[DisplayColumn("X-Ref Item", 2)]
		/// <summary>
		/// Readonly property RelatedItemNumber.
		/// </summary>
		/// <value>Value of _relatedItemNumber</value>
		[ReadOnly (true)]
		public string RelatedItemNumber
		{
			get { return _relatedItemNumber; }
			}
			#endregion

		#region RelatedQuantity property

		/// <summary>
		/// Readonly property RelatedQuantity.
		/// </summary>
		/// <value>Value of _relatedQuantity</value>
		[ReadOnly (true)]
		public int? RelatedQuantity
		{
			get { return _relatedQuantity; }
			}
			#endregion

		#region Precedence property

		[DisplayColumn("Priority", 14)]
		/// <summary>
		/// Readonly property Precedence.
		/// </summary>
		/// <value>Value of _precedence</value>
		[ReadOnly (true)]
		public int? Precedence
		{
			get { return _precedence; }
			}
			#endregion

		#region RelationshipCode property

		[DisplayColumn("Relation Code", 13)]
		/// <summary>
		/// Readonly property RelationshipCode.
		/// </summary>
		/// <value>Value of _relationshipCode</value>
		[ReadOnly (true)]
		public string RelationshipCode
		{
			get { return _relationshipCode; }
			}
			#endregion

		#region RelationshipComment property

		/// <summary>
		/// Readonly property RelationshipComment.
		/// </summary>
		/// <value>Value of _relationshipComment</value>
		[ReadOnly (true)]
		public string RelationshipComment
		{
			get { return _relationshipComment; }
			}
			#endregion

		#region SpecialInstructions property

		/// <summary>
		/// Readonly property SpecialInstructions.
		/// </summary>
		/// <value>Value of _specialInstructions</value>
		[ReadOnly (true)]
		public string SpecialInstructions
		{
			get { return _specialInstructions; }
			}
			#endregion

		#region RelationshipWODefNo property

		/// <summary>
		/// Readonly property RelationshipWODefNo.
		/// </summary>
		/// <value>Value of _relationshipWODefNo</value>
		[ReadOnly (true)]
		public int? RelationshipWODefNo
		{
			get { return _relationshipWODefNo; }
			}
			#endregion

		#region RelationshipTypeId property

		/// <summary>
		/// Readonly property RelationshipTypeId.
		/// </summary>
		/// <value>Value of _relationshipTypeId</value>
		[ReadOnly (true)]
		public int RelationshipTypeId
		{
			get { return _relationshipTypeId; }
			}
			#endregion

		#region RelationshipTypeName property

		/// <summary>
		/// Position 0 puts the relationship type first in the grid, ahead of the item number at 1.
		/// </summary>
		[DisplayColumn("Relation Type", 0)]
		/// <summary>
		/// Readonly property RelationshipTypeName.
		/// </summary>
		/// <value>Value of _relationshipTypeName</value>
		[ReadOnly (true)]
		public string RelationshipTypeName
		{
			get { return _relationshipTypeName; }
			}
			#endregion

		#region Predefined property

		/// <summary>
		/// Readonly property Predefined.
		/// </summary>
		/// <value>Value of _predefined</value>
		[ReadOnly (true)]
		public bool? Predefined
		{
			get { return _predefined; }
			}
			#endregion

		#region UsageType property

		/// <summary>
		/// Readonly property UsageType.
		/// </summary>
		/// <value>Value of _usageType</value>
		[ReadOnly (true)]
		public int? UsageType
		{
			get { return _usageType; }
			}
			#endregion

		#region CribBin property

		/// <summary>
		/// Crib-Bin is at position 3. The Crib property is not tagged, so only this combined value
		/// appears in the grid.
		/// </summary>
		[DisplayColumn("Crib-Bin", 3)]
		/// <summary>
		/// Readonly property CribBin.
		/// </summary>
		/// <value>Value of _cribBin</value>
		[ReadOnly (true)]
		public string CribBin
		{
			// This value is the first half of the key built by GetPrimaryKeyValue, so it must not
			// be null on any row that is retrieved.
			get { return _cribBin; }
			}
			#endregion

		#region Crib property

		/// <summary>
		/// Readonly property Crib.
		/// </summary>
		/// <value>Value of _crib</value>
		[ReadOnly (true)]
		public short Crib
		{
			// This is a non-nullable short, so a null column value during loading leaves it at 0.
			get { return _crib; }
			}
			#endregion

		#region BinQuantity property

		/// <summary>
		/// Bin quantity is shown at 5. Quantity and BinCapacity are not tagged and do not appear as
		/// grid columns.
		/// </summary>
		[DisplayColumn("Bin Qty", 5)]
		/// <summary>
		/// Readonly property BinQuantity.
		/// </summary>
		/// <value>Value of _binQuantity</value>
		[ReadOnly (true)]
		public int? BinQuantity
		{
			get { return _binQuantity; }
			}
			#endregion

		#region Quantity property

		/// <summary>
		/// Readonly property Quantity.
		/// </summary>
		/// <value>Value of _quantity</value>
		[ReadOnly (true)]
		public int? Quantity
		{
			get { return _quantity; }
			}
			#endregion

		#region OnOrder property

		[DisplayColumn("On Order", 8)]
		/// <summary>
		/// Readonly property OnOrder.
		/// </summary>
		/// <value>Value of _onOrder</value>
		[ReadOnly (true)]
		public int? OnOrder
		{
			get { return _onOrder; }
			}
			#endregion

		#region BinComments property

		/// <summary>
		/// Readonly property BinComments.
		/// </summary>
		/// <value>Value of _binComments</value>
		[ReadOnly (true)]
		public string BinComments
		{
			get { return _binComments; }
			}
			#endregion

		#region StopOrdering property

		/// <summary>
		/// Readonly property StopOrdering.
		/// </summary>
		/// <value>Value of _stopOrdering</value>
		[ReadOnly (true)]
		public bool StopOrdering
		{
			get { return _stopOrdering; }
			}
			#endregion

		#region BinCapacity property

		/// <summary>
		/// Readonly property BinCapacity.
		/// </summary>
		/// <value>Value of _binCapacity</value>
		[ReadOnly (true)]
		public int? BinCapacity
		{
			get { return _binCapacity; }
			}
			#endregion

		#region PendingRework property

		/// <summary>
		/// Pending rework sits at 9, between On Order at 8 and Comment at 10.
		/// </summary>
		[DisplayColumn("Pend. Rwk", 9)]
		/// <summary>
		/// Readonly property PendingRework.
		/// </summary>
		/// <value>Value of _pendingRework</value>
		[ReadOnly (true)]
		public int? PendingRework
		{
			get { return _pendingRework; }
			}
			#endregion



		#region Protected constructor

				/// <summary>
		/// Protected constructor for factory methods
		/// </summary>
		protected VItemWithRelatedCribBin()
		{
			// Leave Blank!
		}

		#endregion

		#region IObjectHelper Members

		/// <summary>
		/// The mapper fills this read-only view through the indexer, because the properties have no
		/// setters. The case strings must match the field names exactly.
		/// </summary>
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch(memberName) 
				{
					case "_itemNumber": return _itemNumber;
					case "_description1": return _description1;
					case "_description2": return _description2;
					case "_price": return _price;
					case "_accessCode": return _accessCode;
					case "_accessCodeEx": return _accessCodeEx;
					case "_vendorNumber": return _vendorNumber;
					case "_itemType": return _itemType;
					case "_itemClass": return _itemClass;
					case "_reworkedItemNumber": return _reworkedItemNumber;
					case "_uPCCode": return _uPCCode;
					case "_comments": return _comments;
					case "_serialized": return _serialized;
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
					case "_useCheckList": return _useCheckList;
					case "_itemFODControl": return _itemFODControl;
					case "_altVendorNo": return _altVendorNo;
					case "_requiresInspection": return _requiresInspection;
					case "_inactiveItem": return _inactiveItem;
					case "_issueUnitOfMeasure": return _issueUnitOfMeasure;
					case "_itemRelationshipId": return _itemRelationshipId;
					case "_relatedItemNumber": return _relatedItemNumber;
					case "_relatedQuantity": return _relatedQuantity;
					case "_precedence": return _precedence;
					case "_relationshipCode": return _relationshipCode;
					case "_relationshipComment": return _relationshipComment;
					case "_specialInstructions": return _specialInstructions;
					case "_relationshipWODefNo": return _relationshipWODefNo;
					case "_relationshipTypeId": return _relationshipTypeId;
					case "_relationshipTypeName": return _relationshipTypeName;
					case "_predefined": return _predefined;
					case "_usageType": return _usageType;
					case "_cribBin": return _cribBin;
					case "_crib": return _crib;
					case "_binQuantity": return _binQuantity;
					case "_quantity": return _quantity;
					case "_onOrder": return _onOrder;
					case "_binComments": return _binComments;
					case "_stopOrdering": return _stopOrdering;
					case "_binCapacity": return _binCapacity;
					case "_pendingRework": return _pendingRework;
					// Any field added to the class needs a case here and in the setter, or reads
					// throw with this message.
					default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// Skip setting column to null if its being created 
				if(value == null && IsLoading)
					return;
				// Outside loading, a null passed for a non-nullable field such as _crib or
				// _stopOrdering throws at its cast.
				switch(memberName) 
				{
					case "_itemNumber": _itemNumber = (string)value; break;
					case "_description1": _description1 = (string)value; break;
					case "_description2": _description2 = (string)value; break;
					// The value must be a decimal or null. A boxed double or float throws at this
					// cast.
					case "_price": _price = (decimal?)value; break;
					case "_accessCode": _accessCode = (string)value; break;
					case "_accessCodeEx": _accessCodeEx = (string)value; break;
					case "_vendorNumber": _vendorNumber = (string)value; break;
					// Nullable short casts accept a boxed short or null, and nothing else.
					case "_itemType": _itemType = (short?)value; break;
					case "_itemClass": _itemClass = (string)value; break;
					case "_reworkedItemNumber": _reworkedItemNumber = (string)value; break;
					case "_uPCCode": _uPCCode = (string)value; break;
					case "_comments": _comments = (string)value; break;
					case "_serialized": _serialized = (int?)value; break;
					case "_priceType": _priceType = (short?)value; break;
					case "_manufacturer": _manufacturer = (string)value; break;
					case "_mfrNumber": _mfrNumber = (string)value; break;
					case "_defaultQty": _defaultQty = (int?)value; break;
					case "_restricted": _restricted = (short?)value; break;
					case "_itemStatusCode": _itemStatusCode = (string)value; break;
					// The unboxing cast needs an exact bool. A column that arrives as a different
					// type, such as an integer flag, throws here.
					case "_trackLotNumber": _trackLotNumber = (bool)value; break;
					case "_cINo": _cINo = (int?)value; break;
					case "_classNo": _classNo = (int?)value; break;
					case "_cIRevision": _cIRevision = (int?)value; break;
					case "_cINumber": _cINumber = (string)value; break;
					case "_useCheckList": _useCheckList = (bool?)value; break;
					// The value must be a byte or null, and a tinyint column gives a byte.
					case "_itemFODControl": _itemFODControl = (byte?)value; break;
					case "_altVendorNo": _altVendorNo = (int?)value; break;
					case "_requiresInspection": _requiresInspection = (byte?)value; break;
					case "_inactiveItem": _inactiveItem = (bool?)value; break;
					case "_issueUnitOfMeasure": _issueUnitOfMeasure = (string)value; break;
					// The boxed value must be an int, not a long or a short, or the unboxing cast
					// throws.
					case "_itemRelationshipId": _itemRelationshipId = (int)value; break;
					case "_relatedItemNumber": _relatedItemNumber = (string)value; break;
					case "_relatedQuantity": _relatedQuantity = (int?)value; break;
					case "_precedence": _precedence = (int?)value; break;
					case "_relationshipCode": _relationshipCode = (string)value; break;
					case "_relationshipComment": _relationshipComment = (string)value; break;
					case "_specialInstructions": _specialInstructions = (string)value; break;
					case "_relationshipWODefNo": _relationshipWODefNo = (int?)value; break;
					case "_relationshipTypeId": _relationshipTypeId = (int)value; break;
					case "_relationshipTypeName": _relationshipTypeName = (string)value; break;
					case "_predefined": _predefined = (bool?)value; break;
					case "_usageType": _usageType = (int?)value; break;
					case "_cribBin": _cribBin = (string)value; break;
					// The crib column must arrive boxed as a short. An int value throws
					// InvalidCastException even when it fits in a short.
					case "_crib": _crib = (short)value; break;
					case "_binQuantity": _binQuantity = (int?)value; break;
					case "_quantity": _quantity = (int?)value; break;
					case "_onOrder": _onOrder = (int?)value; break;
					case "_binComments": _binComments = (string)value; break;
					// Like _trackLotNumber, this needs a real bool. A null during loading leaves
					// it false.
					case "_stopOrdering": _stopOrdering = (bool)value; break;
					case "_binCapacity": _binCapacity = (int?)value; break;
					case "_pendingRework": _pendingRework = (int?)value; break;
					default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		#endregion

    }
}
