/*
 * Models an item limit group as a mapped record: six private fields back change-notifying
 * properties, and the IObjectHelper indexer lets the mapper read and write those fields by name
 * without raising change events. The group's extension rows and limit rows are reached through
 * GetRelatedChildList, keyed by the two registered property infos at the end of the class.
 * Deleting a group cascades to both child tables. Through IItemLimitParent, generic limit code can
 * add, list and reset the group's limits, and groups sort by their number.
 */
namespace ValviVik.CribMaster.Data {
    using System;
    using System.ComponentModel;
    using System.Linq;
    using ValviVik.CribMaster.Data.Util;
    using ValviVik.CribMaster.Util;
    using Wilson.ORMapper;
    using Csla;
	using Csla.WORMapper;
    using Csla.WORMapper.Util;
    using System.Collections.Generic;
    using System.Collections;

    [Serializable]
	[Permission(PermissionType.Create, "Inventory:Edit Item")]
	[Permission(PermissionType.Delete, "Inventory:Edit Item")]
	[Permission(PermissionType.Edit, "Inventory:Edit Item")]
	[Permission(PermissionType.View, "Inventory:View Item")]
    [DisplayName("Item Limit Group")]
    [DataObject(true)]
    public class ItemLimitGrp : PersistBase<ItemLimitGrp>, IItemLimitParent, IObjectHelper, IComparable<ItemLimitGrp> {
        private int _itemLimitGrpNo;
        private string _siteID;
        private string _grpName;
        private string _grpDescription;
        private string _grpComments;
        private bool? _grpInactive;

        #region Eligibility for Deletion Methods
        /// <summary>
        /// Add referential integrity rules for the related child tables.
        /// </summary>
        private static void AddClassReferentialIntegrityRules() {
            // Both child tables are matched on ItemLimitGrpNo and set to Cascade, so deleting a
            // group also removes its rows in ItemLimitGrpLimit and ItemLimitGrpExt.
            IMPLEMENT_RELATEDTABLEEX("ItemLimitGrpLimit", "ItemLimitGrpNo", IntegrityRule.Cascade);
            IMPLEMENT_RELATEDTABLEEX("ItemLimitGrpExt", "ItemLimitGrpNo", IntegrityRule.Cascade);
        }
        #endregion

        #region  Business Rules

        /// <summary>
        /// Hands this type's child-table rules to the base class by calling the static method
        /// above.
        /// </summary>
        protected override void AddReferentialIntegrityRules() {
            AddClassReferentialIntegrityRules();
        }

        IItemLimit IItemLimitParent.AddLimit(string CraftCode) {
            // The cast to BindingList gives access to AddNew, which creates the child row and
            // appends it to the group's list in one step; only the craft code is then set on it.
            ItemLimitGrpLimit limit = ((BindingList<ItemLimitGrpLimit>)ItemLimitGrpLimitList).AddNew();
            limit.CraftCode = CraftCode;
            return limit;
        }

        /// <summary>
        /// Tells IItemLimitParent callers that this parent is a group.
        /// </summary>
        bool IItemLimitParent.IsGroup => true;

        IEnumerable<IItemLimit> IItemLimitParent.GetLimitList() {
            // Each ItemLimitGrpLimit is exposed through IItemLimit, so callers see group limits
            // through the same interface that AddLimit returns.
            return ItemLimitGrpLimitList.AsEnumerable().Cast<IItemLimit>();
        }

        void IItemLimitParent.ResetLimitList() {
            // Clears what is stored under the limit list's property info, the same key the
            // ItemLimitGrpLimitList getter passes to GetRelatedChildList.
            ClearChildProperty(ItemLimitGrpLimitListProperty);
        }

        #endregion

        #region Properties
        [DataObjectField(true, true)]
        [DisplayColumn("No.", 5)]
		public int ItemLimitGrpNo { 
			get {
				return _itemLimitGrpNo;
			}
			set {
				// Each setter acts only on a real change. OnPropertyChanging gets the old value
				// and the backing field name, which is the same string the IObjectHelper indexer
				// uses.
				if (_itemLimitGrpNo != value) {
                    OnPropertyChanging("ItemLimitGrpNo", _itemLimitGrpNo, "_itemLimitGrpNo");
                    _itemLimitGrpNo = value;
                    OnPropertyChanged("ItemLimitGrpNo");
				}
			}
		}

        [DisplayColumn("Site ID", 1)]
		public string SiteID { 
			get {
				return _siteID;
			}
			set {
				if (_siteID != value) {
                    OnPropertyChanging("SiteID", _siteID, "_siteID");
                    _siteID = value;
                    OnPropertyChanged("SiteID");
				}
			}
		}

        [DisplayColumn("Name", 0)]
		public string GrpName { 
			get {
				return _grpName;
			}
			set {
				if (_grpName != value) {
                    OnPropertyChanging("GrpName", _grpName, "_grpName");
                    _grpName = value;
                    OnPropertyChanged("GrpName");
				}
			}
		}

        [DisplayColumn("Description", 2)]
		public string GrpDescription { 
			get {
				return _grpDescription;
			}
			set {
				if (_grpDescription != value) {
                    OnPropertyChanging("GrpDescription", _grpDescription, "_grpDescription");
                    _grpDescription = value;
                    OnPropertyChanged("GrpDescription");
				}
			}
		}

        [DisplayColumn("Comments", 3)]
		public string GrpComments { 
			get {
				return _grpComments;
			}
			set {
				if (_grpComments != value) {
                    OnPropertyChanging("GrpComments", _grpComments, "_grpComments");
                    _grpComments = value;
                    OnPropertyChanged("GrpComments");
				}
			}
		}

        [DisplayColumn("Inactive", 4)]
		public bool? GrpInactive { 
			get {
				return _grpInactive;
			}
			set {
				// Nullable comparison counts null to false as a change, so both steps raise
				// notifications.
				if (_grpInactive != value) {
                    OnPropertyChanging("GrpInactive", _grpInactive, "_grpInactive");
                    _grpInactive = value;
                    OnPropertyChanged("GrpInactive");
				}
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// The protected constructor keeps other code from calling the parameterless form; outside
		/// code uses the startTracking overload.
		/// </summary>
		protected ItemLimitGrp() {// Prevent public direct creation
		}

		public ItemLimitGrp(bool startTracking) : base(startTracking) {
		}

		#endregion

		#region Data Access

		/// <summary>
		/// The key value comes straight from the field; GetPrimaryKeyMember names that field with
		/// the same string the indexer switches on.
		/// </summary>
		public override object GetPrimaryKeyValue() {
			return _itemLimitGrpNo;
        }

        protected override string GetPrimaryKeyMember() {
            return "_itemLimitGrpNo";
        }

        #region IObjectHelper Members

        object IObjectHelper.this[string memberName] {
            get {
                switch (memberName) {
                    case "_itemLimitGrpNo":
                        return _itemLimitGrpNo;
                    case "_siteID":
                        return _siteID;
                    case "_grpName":
                        return _grpName;
                    case "_grpDescription":
                        return _grpDescription;
                    case "_grpComments":
                        return _grpComments;
                    case "_grpInactive":
                        return _grpInactive;
                    default:
                        // An unknown name throws, so a new mapped field needs a case in both get
                        // and set.
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set {
                // While loading, a null value skips the assignment and the field keeps its current
                // value. For example, a null _itemLimitGrpNo would otherwise reach the (int) cast,
                // which throws on null.
                if (value == null && IsLoading)
                    return;
                switch (memberName) {
                    case "_itemLimitGrpNo":
                        _itemLimitGrpNo = (int)value;
                        break;
                    case "_siteID":
                        _siteID = (string)value;
                        break;
                    case "_grpName":
                        _grpName = (string)value;
                        break;
                    case "_grpDescription":
                        _grpDescription = (string)value;
                        break;
                    case "_grpComments":
                        _grpComments = (string)value;
                        break;
                    case "_grpInactive":
                        _grpInactive = (bool?)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion

        public WORMapperBusinessListBase<ItemLimitGrpExt> ItemLimitGrpExtList {
            get {
                return GetRelatedChildList<ItemLimitGrpExt>(ItemLimitGrpExtListProperty);
            }
        }

        public WORMapperBusinessListBase<ItemLimitGrpLimit> ItemLimitGrpLimitList {
            get {
                return GetRelatedChildList<ItemLimitGrpLimit>(ItemLimitGrpLimitListProperty);
            }
        }

        public int CompareTo(ItemLimitGrp other) {
            // Orders by group number. For example, 3 against 7 returns -1, and equal numbers
            // return 0; other must not be null.
            return (_itemLimitGrpNo == other._itemLimitGrpNo) ? 0 : ((_itemLimitGrpNo > other._itemLimitGrpNo) ? 1 : -1);
        }

        /// <summary>
        /// The property infos are static, so they are registered once per type; their names match
        /// the public list properties they back.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<ItemLimitGrpExt>> ItemLimitGrpExtListProperty = RegisterProperty<WORMapperBusinessListBase<ItemLimitGrpExt>>(new PropertyInfo<WORMapperBusinessListBase<ItemLimitGrpExt>>("ItemLimitGrpExtList"));
        private static PropertyInfo<WORMapperBusinessListBase<ItemLimitGrpLimit>> ItemLimitGrpLimitListProperty = RegisterProperty<WORMapperBusinessListBase<ItemLimitGrpLimit>>(new PropertyInfo<WORMapperBusinessListBase<ItemLimitGrpLimit>>("ItemLimitGrpLimitList"));
		#endregion

    }
}
