/*
 * Represents one link from an inventory item (ItemNumber) to a related item (RelatedItemNumber),
 * with a quantity, a sequence (Precedence), a relationship type and free-text notes, all persisted
 * through a mapper layer. Assigning RelatedItemNumber copies display fields from the related
 * INVENTRY record into read-only fields. The INVENTRY and RelationshipType objects are looked up
 * through registered dependency properties keyed on the current ids. Precedence is set when the
 * object joins a parent list, or at save time from the database maximum for a new row that still
 * has none. The IObjectHelper indexer gives the mapper name-based access to the backing fields,
 * skipping the setters and their change notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using Csla;
using Csla.Core;
using Csla.Serialization;
using Csla.Data;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;

using Wilson.ORMapper;

using ValviVik.CribMaster.Data.Properties;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// ItemRelationship Business Object
	/// </summary>
	[Serializable()]
        [DataObject(true)]
	public class ItemRelationship : PersistBase<ItemRelationship>, ISupportCustomFields, ISequence, IObjectHelper, IComparable<ItemRelationship>
	{
		/// <summary>
		/// Orders relationships by ItemRelationshipId alone, so two objects with the same id
		/// compare as 0 whatever their other fields hold; ids 5 and 9 give -1.
		/// </summary>
		public int CompareTo(ItemRelationship other)
		{                
                    if(_itemRelationshipId == other._itemRelationshipId)
                        return 0;
                    else if(_itemRelationshipId > other._itemRelationshipId)
                        return 1;
                    else return -1;
		}
		/// <summary>
		/// Primary key field. GetPrimaryKeyMember and the IObjectHelper indexer refer to it by the
		/// string "_itemRelationshipId", so renaming it means changing those strings too.
		/// </summary>
		private int _itemRelationshipId;
		private string _itemNumber;
		private string _relatedItemNumber;
		private int? _relatedQuantity;
		private int? _precedence;
		private int? _relationshipTypeId;
		private string _relationshipCode;
		private string _comments;
		private string _specialInstructions;
		private int? _relationshipWODefNo;
		/// <summary>
		/// From _description1 through _issueUnitOfMeasure, these fields have read-only properties.
		/// Within this class they are assigned only by OnRelatedItemChanged or by the IObjectHelper
		/// indexer setter when the mapper fills the object.
		/// </summary>
		private string _description1;
		private string _description2;
		private string _mfrNumber;
		private int? _serialized;
		private string _manufacturer;
		private int? _defaultQty;
		private string _reworkedItemNumber;
		private Int16? _itemType;
		private string _itemClass;
		private string _invComments;
		private bool? _inactiveItem;
                private string _issueUnitOfMeasure;

		/// <summary>
		/// The defaults go through the property setters, so change notifications fire as they would
		/// for a user edit. The quantity of 1 also meets the minimum-value rule added in
		/// AddBusinessRules.
		/// </summary>
		protected override void DataPortal_Create()
		{
			base.DataPortal_Create();
                        this.RelatedQuantity = 1;
                        this.RelationshipTypeId = 1;
		}
                /// <summary>
                /// Registered under the name "RelatedItemObject" with RelatedItemNumber as its key
                /// property, so the lookup follows the current related item number.
                /// </summary>
                private static DependencyPropertyInfo<INVENTRY, string> RelatedItemObjectProperty = (DependencyPropertyInfo<INVENTRY, string>)RegisterProperty(new DependencyPropertyInfo<INVENTRY, string>("RelatedItemObject", "RelatedItemNumber"));
		[Browsable(false)]
		public INVENTRY RelatedItemObject
		{
		    get
		    {   
                        // Passes the current RelatedItemNumber as the key. The result can be null,
                        // and OnRelatedItemChanged and WarnOnItemTypeMismatch both check for that.
                        return this.GetDependencyProperty(RelatedItemObjectProperty, RelatedItemNumber);
		    }
		}

		/// <summary>
		/// Refreshes the local display fields from the related inventory record. When no record
		/// resolves, for example after the related number is cleared or set to an unknown value,
		/// the string fields are reset to empty and the nullable fields and InvComments to null, so
		/// no values from an earlier item are left behind.
		/// </summary>
		private void OnRelatedItemChanged()
		{
		    	INVENTRY item = this.RelatedItemObject;
		    	if (item == null)
		    	{
		    	        this._description1 = string.Empty;
		    	        this._description2 = string.Empty;
		    	        this._mfrNumber = string.Empty;
		    	        this._serialized = null;
		    	        this._defaultQty = null;
		    	        this._reworkedItemNumber = string.Empty;
		    	        this._itemType = null;
		    	        this._invComments = null;
		    	        this._inactiveItem = null;
                                this._issueUnitOfMeasure = string.Empty;
		    	        return;
		    	}
		    	this._description1 = item.Description1;
		    	this._description2 = item.Description2;
		    	this._mfrNumber = item.MfrNumber;
		    	this._defaultQty = item.DefaultQty;
		    	this._reworkedItemNumber = item.ReworkedItemNumber;
		    	this._itemType = item.ItemType;
		    	this._invComments = item.Comments;
		    	this._inactiveItem = item.InactiveItem;
                        this._issueUnitOfMeasure = item.IssueUnitOfMeasure;
		}
		#region 新加字段
                                /// <summary>
                                /// Follows the same pattern as RelatedItemObjectProperty, but is
                                /// keyed on ItemNumber, so it resolves the record of the owning
                                /// item rather than the related one.
                                /// </summary>
                                private static DependencyPropertyInfo<INVENTRY, string> ItemObjectProperty = (DependencyPropertyInfo<INVENTRY, string>)RegisterProperty(new DependencyPropertyInfo<INVENTRY,string>("ItemObject", "ItemNumber"));
		[Browsable(false)]
        	public INVENTRY ItemObject { 
		    get { 
                        return this.GetDependencyProperty(ItemObjectProperty, ItemNumber);
    		    }
		}
                /// <summary>
                /// Returns the owning item's Description1, or an empty string when no record
                /// resolves. It calls ItemObject twice, once for the null test and once for the
                /// value.
                /// </summary>
                public string ItemDescription
                {
                    get { return ItemObject != null ? ItemObject.Description1 : string.Empty; }
                }

                /// <summary>
                /// Unlike the two item lookups, this registration names no key property. The getter
                /// below supplies both the key and the loader explicitly.
                /// </summary>
                private static DependencyPropertyInfo<RelationshipType, int?> RelationshipTypeObjectProperty = (DependencyPropertyInfo<RelationshipType, int?>)RegisterProperty(new DependencyPropertyInfo<RelationshipType, int?>("RelationshipType"));
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public RelationshipType RelationshipTypeObject
		{
                    get 
                    {
                        // The loader reads RelationshipTypeCache with the id, where a null id
                        // becomes 0 through GetValueOrDefault, and returns the result of Clone on
                        // the cached entry.
                        return this.GetDependencyProperty(RelationshipTypeObjectProperty, RelationshipTypeId, key => RelationshipType.RelationshipTypeCache.ReadCache(key.GetValueOrDefault()).Clone());
                    }
		}

                /// <summary>
                /// True only when a relationship type resolves and its Predefined flag is true. A
                /// null flag counts as false.
                /// </summary>
                [DisplayColumn("Predefined", 8)]
                public bool Predefined
                {
                    get { return RelationshipTypeObject != null && RelationshipTypeObject.Predefined.GetValueOrDefault(false); }
                }

                /// <summary>
                /// Returns 0 both when no relationship type resolves and when its UsageType is
                /// null.
                /// </summary>
                [DisplayColumn("Usage Type", 9)]
                public int UsageType
                {
                    get { return RelationshipTypeObject != null ? RelationshipTypeObject.UsageType.GetValueOrDefault(0) : 0; }
                }

                /// <summary>
                /// Compares the enum member's integer value with RelationshipTypeId, treating a
                /// null id as 0. With a null id, the result is true only for an enum member whose
                /// value is 0.
                /// </summary>
                public bool IsPredefinedType(RelationshipType.PredefinedTypes type)
                {
                    return (int)type == RelationshipTypeId.GetValueOrDefault(0);
                }
                #region ISequence Members
                /// <summary>
                /// Maps the generic sequence onto Precedence. Reading a null Precedence yields 0,
                /// and writing goes through the Precedence setter, so change notifications fire.
                /// </summary>
                int ISequence.Sequence
                {
                    get { return Precedence.GetValueOrDefault(); }
                    set { this.Precedence = value; }
                }
                #endregion

                /// <summary>
                /// When the parent is a list of relationships, takes the next number after the
                /// highest existing Precedence, counting null as 0; siblings holding 1, 3 and null
                /// give 4. A parent of any other type, or an empty list, gives 1.
                /// </summary>
                public override void OnNewParent(IParent parent)
                {
                    base.OnNewParent(parent);

                    IList<ItemRelationship> relationships = parent as IList<ItemRelationship>;
                    if (relationships != null && relationships.Count > 0)
                        this.Precedence = relationships.Max(x => x.Precedence.GetValueOrDefault(0)) + 1;
                    else this.Precedence = 1;
                }
                /// <summary>
                /// Only a new row whose Precedence is still null gets a value here: the database
                /// maximum PRECEDENCE for the same ItemNumber plus 1, or 1 when that query returns
                /// null. The base OnSave runs after this assignment, so the value is in place
                /// before the base save logic runs.
                /// </summary>
                protected override void OnSave(TransactionContext transaction)
                {
                    if (this.IsNew)
                    {
                        if (!this.Precedence.HasValue)
                            this.Precedence = transaction.GetScalar<int>("SELECT MAX(PRECEDENCE) FROM ITEMRELATIONSHIP WHERE ITEMNUMBER={0}", this.ItemNumber).GetValueOrDefault(0) + 1;
                    }
                    base.OnSave(transaction);
                }
                /// <summary>
                /// Both item numbers are required. RelatedItemNumber also has the self-link check
                /// and the item-type warning. The dependent-property link means that editing
                /// ItemNumber re-runs the RelatedItemNumber rules, so a self-link is flagged
                /// whichever side is edited.
                /// </summary>
                protected override void AddBusinessRules()
                {
                    base.AddBusinessRules();

                    ValidationRules.AddRule(CommonRules.StringRequired, "ItemNumber");
                    ValidationRules.AddRule(CommonRules.StringRequired, "RelatedItemNumber");
                    ValidationRules.AddRule<ItemRelationship>(RelatedItemNumberMustBeDifferent, "RelatedItemNumber");
                    ValidationRules.AddRule<ItemRelationship>(WarnOnItemTypeMismatch, "RelatedItemNumber");
                    ValidationRules.AddDependentProperty("ItemNumber", "RelatedItemNumber");

                    // The relationship type and the quantity must both be non-null, and the
                    // quantity must be at least 1, so a quantity of 0 breaks the minimum-value
                    // rule.
                    ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "RelationshipTypeId");
                    ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "RelatedQuantity");
                    ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("RelatedQuantity", 1));
                }

                /// <summary>
                /// Fails only when RelatedItemNumber is non-empty and equal to ItemNumber. The
                /// default string.Equals comparison is ordinal and case-sensitive, so "ab" against
                /// "AB" passes. An empty related number passes here and is left to the
                /// StringRequired rule.
                /// </summary>
                protected static bool RelatedItemNumberMustBeDifferent(ItemRelationship target, RuleArgs e)
                {
                        bool isFinishedDeprecated = true;
                        if (!string.IsNullOrEmpty(target.RelatedItemNumber) && string.Equals(target.ItemNumber, target.RelatedItemNumber))
                        {
                            e.Description = Resource.IDS_MSG_RELATEDITEMMUSTBEDIFFERENT;
                            isFinishedDeprecated = false;
                        }
                        return isFinishedDeprecated;
                }
                /// <summary>
                /// Applies only when a related record resolves and the type id matches
                /// CrossReference or Substitute. It then compares the related record's ItemType,
                /// with null read as 0, against the ITEMTYPE field stored for ItemNumber. Every
                /// other case passes.
                /// </summary>
                protected static bool WarnOnItemTypeMismatch(ItemRelationship target, RuleArgs e)
                {
                    bool isFinishedDeprecated = true;
                    if (target.RelatedItemObject != null)
                    {
                            if (target.IsPredefinedType(RelationshipType.PredefinedTypes.CrossReference)
                                || target.IsPredefinedType(RelationshipType.PredefinedTypes.Substitute))
                            {
                                    // Get dataset item type.
                                    short itemType = WORMapperBusinessBase<INVENTRY>.GetField<short>("ITEMTYPE", target.ItemNumber);
                                    // For example, an owning item with ITEMTYPE 2 and a related
                                    // record whose ItemType is null compares 2 with 0, so the rule
                                    // reports the warning.
                                    if (target.RelatedItemObject.ItemType.GetValueOrDefault() != itemType)
                                    {
                                            e.Description = string.Format(Resource.IDS_MSG_WARNRELATIONSHIPTYPEMISMATCH, target.ItemNumber, target.RelatedItemNumber);
                                            // Under CSLA, a broken rule with Warning severity is
                                            // reported to the user but does not make the object
                                            // invalid, so a save can still go ahead.
                                            e.Severity = RuleSeverity.Warning;
                                            isFinishedDeprecated = false;
                                    }
                            }
                    }
                    return isFinishedDeprecated;
                }
		#endregion

        /// <summary>
        /// Marked read-only for binding. The internal setter limits changes to this assembly, and
        /// only an actual change of value raises the changing and changed notifications.
        /// </summary>
        [DataObjectField(true, true), ReadOnly(true), DisplayColumn("No.", 10)]
		public int ItemRelationshipId
		{
		    get
		    {
		        return this._itemRelationshipId;
		    }
                    internal set
                    {
                        if (_itemRelationshipId != value)
                        {
                            OnPropertyChanging("ItemRelationshipId", _itemRelationshipId, "_itemRelationshipId");
                            this._itemRelationshipId = value;
                            OnPropertyChanged("ItemRelationshipId");
                        }
                    }
		}
                
        [DisplayColumn("Item", 0)]
		public string ItemNumber
		{
		    get
		    {
		        return this._itemNumber;
		    }
		    // The editable setters all follow one pattern: they compare before assigning, so
		    // setting an equal value raises nothing, and OnPropertyChanging receives the property
		    // name, the old value and the backing field name.
		    set
		    {
		        if (this._itemNumber != value)
		        {
		            OnPropertyChanging("ItemNumber", this._itemNumber, "_itemNumber");
		            this._itemNumber = value;
		            OnPropertyChanged("ItemNumber");
		        }
		    }
		}

        [DisplayColumn("XREF Items", 1)]
		public string RelatedItemNumber
		{
		    get
		    {
		        return this._relatedItemNumber;
		    }
		    set
		    {
		        if (this._relatedItemNumber != value)
		        {
		            OnPropertyChanging("RelatedItemNumber", this._relatedItemNumber, "_relatedItemNumber");
		            this._relatedItemNumber = value;
		            OnPropertyChanged("RelatedItemNumber");
                            // The refresh runs after OnPropertyChanged, so a handler of that event
                            // that reads Description1 or the other copied fields still sees the
                            // values for the previous related item.
                            OnRelatedItemChanged();	// 填补相关的属性
		        }
		    }
		}

        [DisplayColumn("Qty", 5)]
		public int? RelatedQuantity
		{
		    get
		    {
		        return this._relatedQuantity;
		    }
		    set
		    {
		        if (this._relatedQuantity != value)
		        {
		            OnPropertyChanging("RelatedQuantity", this._relatedQuantity, "_relatedQuantity");
		            this._relatedQuantity = value;
		            OnPropertyChanged("RelatedQuantity");
		        }
		    }
		}

        /// <summary>
        /// Used as the ordering sequence. OnNewParent fills it when the object is attached, and
        /// OnSave fills it for a new row if it is still null.
        /// </summary>
        [DisplayColumn("Sequence", 6)]
		public int? Precedence
		{
		    get
		    {
		        return this._precedence;
		    }
		    set
		    {
		        if (this._precedence != value)
		        {
		            OnPropertyChanging("Precedence", this._precedence, "_precedence");
		            this._precedence = value;
		            OnPropertyChanged("Precedence");
		        }
		    }
		}

        /// <summary>
        /// A null here breaks the required-value rule. IsPredefinedType and the
        /// RelationshipTypeObject lookup both key on this value.
        /// </summary>
        [DisplayColumn("Relation Type", 2)]
		public int? RelationshipTypeId
		{
		    get
		    {
		        return this._relationshipTypeId;
		    }
		    set
		    {
		        if (this._relationshipTypeId != value)
		        {
		            OnPropertyChanging("RelationshipTypeId", this._relationshipTypeId, "_relationshipTypeId");
		            this._relationshipTypeId = value;
		            OnPropertyChanged("RelationshipTypeId");
		        }
		    }
		}

        [DisplayColumn("Relation Code", 7)]
		public string RelationshipCode
		{
		    get
		    {
		        return this._relationshipCode;
		    }
		    set
		    {
		        if (this._relationshipCode != value)
		        {
		            OnPropertyChanging("RelationshipCode", this._relationshipCode, "_relationshipCode");
		            this._relationshipCode = value;
		            OnPropertyChanged("RelationshipCode");
		        }
		    }
		}
		public string Comments
		{
		    get
		    {
		        return this._comments;
		    }
		    set
		    {
		        if (this._comments != value)
		        {
		            OnPropertyChanging("Comments", this._comments, "_comments");
		            this._comments = value;
		            OnPropertyChanged("Comments");
		        }
		    }
		}
		public string SpecialInstructions
		{
			get
			{
                          return this._specialInstructions;
			}
			set
			{
                          if (this._specialInstructions != value)
                          {
                              OnPropertyChanging("SpecialInstructions", this._specialInstructions, "_specialInstructions");
                              this._specialInstructions = value;
                              OnPropertyChanged("SpecialInstructions");
                          }
			}
		}
		public int? RelationshipWODefNo
		{
			get
			{
                            return this._relationshipWODefNo;
			}
			set
			{
                            if (this._relationshipWODefNo != value)
                            {
                                    OnPropertyChanging("RelationshipWODefNo", this._relationshipWODefNo, "_relationshipWODefNo");
                                    this._relationshipWODefNo = value;
                                    OnPropertyChanged("RelationshipWODefNo");
                            }
			}
		}

                /// <summary>
                /// Read-only copy of the related record's Description1, filled by
                /// OnRelatedItemChanged or by the mapper through the indexer.
                /// </summary>
                [DisplayColumn("Description1", 3)]
        	public string Description1
		{
                	get{return this._description1;}
		}

                [DisplayColumn("Description2", 4)]
        	public string Description2
		{
                	get{return this._description2;}
		}

        	public string MfrNumber
		{
                	get{return this._mfrNumber;}
		}
        	public int? Serialized
		{
                	get{return this._serialized;}
		}
        	public string Manufacturer
		{
                	get{return this._manufacturer;}
		}
        	public int? DefaultQty
		{
                	get{return this._defaultQty;}
		}
        	public string ReworkedItemNumber
		{
                	get{return this._reworkedItemNumber;}
		}
        	/// <summary>
        	/// Holds the copied ItemType of the related record. WarnOnItemTypeMismatch reads the
        	/// related record directly rather than this field.
        	/// </summary>
        	public Int16? ItemType
		{
                	get{return this._itemType;}
		}
        	public string ItemClass
		{
                	get{return this._itemClass;}
		}
        	public string InvComments
		{
                	get{return this._invComments;}
		}
        	public bool? InactiveItem
		{
                	get{return this._inactiveItem;}
		}
        	public string IssueUnitOfMeasure
		{
                	get{return this._issueUnitOfMeasure;}
		}

		#region Constructors
		/// <summary>
		/// Protected, so code outside the class hierarchy must construct through the startTracking
		/// overload.
		/// </summary>
		protected ItemRelationship(){}

		/// <summary>
		/// Passes startTracking to the base constructor unchanged.
		/// </summary>
		public ItemRelationship( bool startTracking )
		 : base( startTracking )
		 {}

		#endregion

		#region IDable Members
		/// <summary>
		/// Returns the id boxed as an object. A new object whose id has not been assigned returns
		/// 0, the default for int.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return this._itemRelationshipId;
		}
		#endregion

		#region PersistBase Overrides
		/// <summary>
		/// Returns the backing field's name rather than the property's name. It must match a case
		/// label in the IObjectHelper indexer.
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{
			return "_itemRelationshipId";
		}
        /// <summary>
        /// Gives the mapper access to fields by name, using the underscore-prefixed field names.
        /// Names not listed fall through to the base class's unknown-member handlers in both the
        /// getter and the setter.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
    		get
            {
                switch (memberName)
		        {
                    case "_itemRelationshipId":
                        {
                            return this._itemRelationshipId;
                        }
                    case "_itemNumber":
                        {
                            return this._itemNumber;
                        }
                    case "_relatedItemNumber":
                        {
                            return this._relatedItemNumber;
                        }
                    case "_relatedQuantity":
                        {
                            return this._relatedQuantity;
                        }
                    case "_precedence":
                        {
                            return this._precedence;
                        }
                    case "_relationshipTypeId":
                        {
                            return this._relationshipTypeId;
                        }
                    case "_relationshipCode":
                        {
                            return this._relationshipCode;
                        }
                    case "_comments":
                        {
                            return this._comments;
                        }
                    case "_specialInstructions":
                        {
                            return this._specialInstructions;
                        }
                    case "_relationshipWODefNo":
                        {
                            return this._relationshipWODefNo;
                        }
                    case "_description1":
                        {
                            return this._description1;
                        }
                    case "_description2":
                        {
                            return this._description2;
                        }
                    case "_mfrNumber":
                        {
                            return this._mfrNumber;
                        }
                    case "_serialized":
                        {
                            return this._serialized;
                        }
                    case "_manufacturer":
                        {
                            return this._manufacturer;
                        }
                    case "_defaultQty":
                        {
                            return this._defaultQty;
                        }
                    case "_reworkedItemNumber":
                        {
                            return this._reworkedItemNumber;
                        }
                    case "_itemType":
                        {
                            return this._itemType;
                        }
                    case "_itemClass":
                        {
                            return this._itemClass;
                        }
                    case "_invComments":
                        {
                            return this._invComments;
                        }
                    case "_inactiveItem":
                        {
                            return this._inactiveItem;
                        }
                    case "_issueUnitOfMeasure":
                        {
                            return this._issueUnitOfMeasure;
                        }
                    default:
                        {
                            // Any name without a case here is handed to IObjectHelperUnknownGet.
                            return IObjectHelperUnknownGet(memberName);
                        }

		        }
		      }
          set
          {
              // While loading, a null value is ignored and the field keeps its current value.
              // Outside loading, a null passed for _itemRelationshipId would fail, because
              // unboxing null to int throws NullReferenceException.
              if (value == null && IsLoading) return;
              switch (memberName)
              {
                    case "_itemRelationshipId":
                        {
                            // Each cast is an unboxing, so the value must be boxed as exactly the
                            // field's type; a boxed long for this int field throws
                            // InvalidCastException.
                            this._itemRelationshipId = (int)value;
                            break;
                        }
                    case "_itemNumber":
                        {
                            this._itemNumber = (string)value;
                            break;
                        }
                    case "_relatedItemNumber":
                        {
                            this._relatedItemNumber = (string)value;
                            break;
                        }
                    case "_relatedQuantity":
                        {
                            this._relatedQuantity = (int?)value;
                            break;
                        }
                    case "_precedence":
                        {
                            this._precedence = (int?)value;
                            break;
                        }
                    case "_relationshipTypeId":
                        {
                            this._relationshipTypeId = (int?)value;
                            break;
                        }
                    case "_relationshipCode":
                        {
                            this._relationshipCode = (string)value;
                            break;
                        }
                    case "_comments":
                        {
                            this._comments = (string)value;
                            break;
                        }
                    case "_specialInstructions":
                        {
                            this._specialInstructions = (string)value;
                            break;
                        }
                    case "_relationshipWODefNo":
                        {
                            this._relationshipWODefNo = (int?)value;
                            break;
                        }
                    case "_description1":
                        {
                            this._description1 = (string)value;
                            break;
                        }
                    case "_description2":
                        {
                            this._description2 = (string)value;
                            break;
                        }
                    case "_mfrNumber":
                        {
                            this._mfrNumber = (string)value;
                            break;
                        }
                    case "_serialized":
                        {
                            this._serialized = (int?)value;
                            break;
                        }
                    case "_manufacturer":
                        {
                            this._manufacturer = (string)value;
                            break;
                        }
                    case "_defaultQty":
                        {
                            this._defaultQty = (int?)value;
                            break;
                        }
                    case "_reworkedItemNumber":
                        {
                            this._reworkedItemNumber = (string)value;
                            break;
                        }
                    case "_itemType":
                        {
                            // The value must be a boxed Int16 or null. A boxed int, for example,
                            // throws InvalidCastException here.
                            this._itemType = (Int16?)value;
                            break;
                        }
                    case "_itemClass":
                        {
                            this._itemClass = (string)value;
                            break;
                        }
                    case "_invComments":
                        {
                            this._invComments = (string)value;
                            break;
                        }
                    case "_inactiveItem":
                        {
                            this._inactiveItem = (bool?)value;
                            break;
                        }
                    case "_issueUnitOfMeasure":
                        {
                            this._issueUnitOfMeasure = (string)value;
                            break;
                        }
                    default:
                        {
                            // Any name without a case here is handed to IObjectHelperUnknownSet
                            // with the value unchanged.
                            IObjectHelperUnknownSet(memberName,value);
                            break;
                        }
                    }
                }
            }
		#endregion
	}
}
