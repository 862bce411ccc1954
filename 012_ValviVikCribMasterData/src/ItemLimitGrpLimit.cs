/*
 * Holds one per-craft limit inside an item limit group: an optional quantity (ItemLimit), an
 * optional interval, an interval type byte and an option byte. It is keyed by ItemLimitGrpLimitNo
 * and tied to its group by ItemLimitGrpNo. It implements IItemLimit so shared limit code can read
 * and change it, with Limit and Days mapped onto ItemLimit and ItemLimitInterval. A limit that has
 * neither value is flagged by ShouldIBeDeleted, and HaveData reports the opposite. The craft's
 * EmployeeCraft rows are loaded on first use by CraftCode and kept in a managed property.
 */
namespace ValviVik.CribMaster.Data {
    using System;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using Csla;
    using Csla.Validation;
    using Csla.WORMapper;
    using Csla.WORMapper.Util;
    using Wilson.ORMapper;
    using Util;
    using ValviVik.CribMaster.Data.Util;

    [Serializable]
    [DataObject(true)]
    public class ItemLimitGrpLimit : PersistBase<ItemLimitGrpLimit>, IItemLimit, IDeferredDelete, IObjectHelper, IComparable<ItemLimitGrpLimit> {
        private int _itemLimitGrpLimitNo;
        private string _craftCode;
        private int _itemLimitGrpNo;
        private int? _itemLimit;
        private int? _itemLimitInterval;
        private byte? _itemLimitIntervalType;
        private byte? _itemLimitOption;

        /// <summary>
        /// True only when both values are null. For example, ItemLimit 5 with no interval gives
        /// false, and clearing both gives true. ItemLimitIntervalType and ItemLimitOption are not
        /// considered.
        /// </summary>
        public bool ShouldIBeDeleted() {
            return !ItemLimit.HasValue && !ItemLimitInterval.HasValue;
        }

        #region Business Rules

        /// <summary>
        /// A managed property outside the IObjectHelper mapping, so the indexer has no case for it.
        /// </summary>
        public bool DeferredDelete {
            get {
                return GetProperty<bool>(DeferredDeleteProperty);
            }
            set {
                SetProperty<bool>(DeferredDeleteProperty, value);
            }
        }

        /// <summary>
        /// After the base step, an EmployeeCraft child also receives this limit's CraftCode. Other
        /// child types get only the base handling.
        /// </summary>
        public override void SetChildForeignKey(ISimpleTransaction child) {
            base.SetChildForeignKey(child);
            if (child is EmployeeCraft ec)
                ec.CraftCode = CraftCode;
        }

        #endregion

        /// <summary>
        /// The first read queries EmployeeCraft rows whose CRAFTCODE equals this CraftCode and
        /// stores the list with LoadProperty. Later reads return that stored list, so changing
        /// CraftCode afterwards does not run the query again.
        /// </summary>
        public WORMapperBusinessListBase<EmployeeCraft> EmployeeCraftList {
            get {
                WORMapperBusinessListBase<EmployeeCraft> list = ReadProperty<WORMapperBusinessListBase<EmployeeCraft>>(EmployeeCraftListProperty);
                if (list == null) {
                    list = WORMapperBusinessBase<EmployeeCraft>.GetList("CRAFTCODE={0}", string.Empty,CraftCode);
                    LoadProperty<WORMapperBusinessListBase<EmployeeCraft>>(EmployeeCraftListProperty, list);
                }
                return list;
            }
        }


        #region Properties
        [DataObjectField(true, true)]
		public int ItemLimitGrpLimitNo { 
			get {
				return _itemLimitGrpLimitNo;
			}
			set {
				if (_itemLimitGrpLimitNo != value) {
                    OnPropertyChanging("ItemLimitGrpLimitNo", _itemLimitGrpLimitNo, "_itemLimitGrpLimitNo");
                    _itemLimitGrpLimitNo = value;
                    OnPropertyChanged("ItemLimitGrpLimitNo");
				}
			}
		}

		/// <summary>
		/// Serves as the query argument for EmployeeCraftList and is copied onto EmployeeCraft
		/// children in SetChildForeignKey.
		/// </summary>
		public string CraftCode { 
			get {
				return _craftCode;
			}
			set {
				if (_craftCode != value) {
                    OnPropertyChanging("CraftCode", _craftCode, "_craftCode");
                    _craftCode = value;
                    OnPropertyChanged("CraftCode");
				}
			}
		}

		public int ItemLimitGrpNo { 
			get {
				return _itemLimitGrpNo;
			}
			set {
				if (_itemLimitGrpNo != value) {
                    OnPropertyChanging("ItemLimitGrpNo", _itemLimitGrpNo, "_itemLimitGrpNo");
                    _itemLimitGrpNo = value;
                    OnPropertyChanged("ItemLimitGrpNo");
				}
			}
		}

		/// <summary>
		/// Together with ItemLimitInterval, this decides ShouldIBeDeleted. The nullable comparison
		/// treats a change from null to 0 as a change.
		/// </summary>
		public int? ItemLimit { 
			get {
				return _itemLimit;
			}
			set {
				if (_itemLimit != value) {
                    OnPropertyChanging("ItemLimit", _itemLimit, "_itemLimit");
                    _itemLimit = value;
                    OnPropertyChanged("ItemLimit");
				}
			}
		}

		public int? ItemLimitInterval { 
			get {
				return _itemLimitInterval;
			}
			set {
				if (_itemLimitInterval != value) {
                    OnPropertyChanging("ItemLimitInterval", _itemLimitInterval, "_itemLimitInterval");
                    _itemLimitInterval = value;
                    OnPropertyChanged("ItemLimitInterval");
				}
			}
		}

		public byte? ItemLimitIntervalType { 
			get {
				return _itemLimitIntervalType;
			}
			set {
				if (_itemLimitIntervalType != value) {
                    OnPropertyChanging("ItemLimitIntervalType", _itemLimitIntervalType, "_itemLimitIntervalType");
                    _itemLimitIntervalType = value;
                    OnPropertyChanged("ItemLimitIntervalType");
				}
			}
		}

		public byte? ItemLimitOption { 
			get {
				return _itemLimitOption;
			}
			set {
				if (_itemLimitOption != value) {
                    OnPropertyChanging("ItemLimitOption", _itemLimitOption, "_itemLimitOption");
                    _itemLimitOption = value;
                    OnPropertyChanged("ItemLimitOption");
				}
			}
		}

		#endregion

		#region Constructors

		protected ItemLimitGrpLimit() {// Prevent public direct creation
		}

		public ItemLimitGrpLimit(bool startTracking) : base(startTracking) {
		}

        #endregion

        #region IItemLimit
        /// <summary>
        /// These interface members delegate to the public properties, so writes through IItemLimit
        /// still raise change events; for example, setting Days to 30 sets ItemLimitInterval to 30.
        /// </summary>
        int IItemLimit.ItemLimitNo => ItemLimitGrpLimitNo;
        int? IItemLimit.Limit {
            get { return ItemLimit; }
            set { ItemLimit = value; }
        }

        int? IItemLimit.Days {
            get { return ItemLimitInterval; }
            set { ItemLimitInterval = value; }
        }

        WORMapperBusinessListBase<EmployeeCraft> IItemLimit.EmployeeCraftList => EmployeeCraftList;

        bool IItemLimit.HaveData => !ShouldIBeDeleted();

        /// <summary>
        /// This interface flag always reads true and discards writes. It is separate from the byte?
        /// ItemLimitOption property, which it never touches.
        /// </summary>
        bool IItemLimit.ItemLimitOption { get => true; set { } }
        #endregion

        #region Data Access

        public override object GetPrimaryKeyValue() {
			return _itemLimitGrpLimitNo;
        }

        /// <summary>
        /// Names the field that the IObjectHelper indexer maps for the key.
        /// </summary>
        protected override string GetPrimaryKeyMember() {
            return "_itemLimitGrpLimitNo";
        }

        #region IObjectHelper Members

        /// <summary>
        /// The cases must cover every mapped field, and an unknown name throws in both accessors.
        /// </summary>
        object IObjectHelper.this[string memberName] {
            get {
                switch (memberName) {
                    case "_itemLimitGrpLimitNo":
                        return _itemLimitGrpLimitNo;
                    case "_craftCode":
                        return _craftCode;
                    case "_itemLimitGrpNo":
                        return _itemLimitGrpNo;
                    case "_itemLimit":
                        return _itemLimit;
                    case "_itemLimitInterval":
                        return _itemLimitInterval;
                    case "_itemLimitIntervalType":
                        return _itemLimitIntervalType;
                    case "_itemLimitOption":
                        return _itemLimitOption;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set {
                // A null during loading leaves the field unchanged. Outside loading, a null for
                // _itemLimitGrpLimitNo or _itemLimitGrpNo fails on unboxing, while the string and
                // nullable fields accept null. A boxed int for a byte? field such as
                // _itemLimitOption throws InvalidCastException.
                if (value == null && IsLoading)
                    return;
                switch (memberName) {
                    case "_itemLimitGrpLimitNo":
                        _itemLimitGrpLimitNo = (int)value;
                        break;
                    case "_craftCode":
                        _craftCode = (string)value;
                        break;
                    case "_itemLimitGrpNo":
                        _itemLimitGrpNo = (int)value;
                        break;
                    case "_itemLimit":
                        _itemLimit = (int?)value;
                        break;
                    case "_itemLimitInterval":
                        _itemLimitInterval = (int?)value;
                        break;
                    case "_itemLimitIntervalType":
                        _itemLimitIntervalType = (byte?)value;
                        break;
                    case "_itemLimitOption":
                        _itemLimitOption = (byte?)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion

        /// <summary>
        /// Orders by ItemLimitGrpLimitNo; for example, 2 against 2 gives 0. A null other throws.
        /// </summary>
        public int CompareTo(ItemLimitGrpLimit other) {
            return (_itemLimitGrpLimitNo == other._itemLimitGrpLimitNo) ? 0 : ((_itemLimitGrpLimitNo > other._itemLimitGrpLimitNo) ? 1 : -1);
        }

        private static PropertyInfo<bool> DeferredDeleteProperty = RegisterProperty<bool>(new PropertyInfo<bool>("DeferredDelete"));
        /// <summary>
        /// The key under which EmployeeCraftList keeps its loaded list.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<EmployeeCraft>> EmployeeCraftListProperty = RegisterProperty<WORMapperBusinessListBase<EmployeeCraft>>(new PropertyInfo<WORMapperBusinessListBase<EmployeeCraft>>("EmployeeCraftList"));
		#endregion
	}
}
