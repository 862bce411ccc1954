/*
 * Holds one ItemLimitGrpExt record keyed by ItemLimitGrpExtNo, linked to its group by
 * ItemLimitGrpNo and naming an item by ItemNumber. Its three fields move to and from the mapper by
 * private name through the IObjectHelper indexer.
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

    [Serializable]
    [DataObject(true)]
    public class ItemLimitGrpExt : PersistBase<ItemLimitGrpExt>, IDeferredDelete, IObjectHelper, IComparable<ItemLimitGrpExt> {
        private int _itemLimitGrpExtNo;
        private int _itemLimitGrpNo;
        private string _itemNumber;
        #region Business Rules

        /// <summary>
        /// Stored as a managed property through DeferredDeleteProperty rather than in a field, so
        /// the IObjectHelper indexer has no case for it.
        /// </summary>
        public bool DeferredDelete {
            get {
                return GetProperty<bool>(DeferredDeleteProperty);
            }
            set {
                SetProperty<bool>(DeferredDeleteProperty, value);
            }
        }

        #endregion

        #region Properties
        [DataObjectField(true, true)]
		public int ItemLimitGrpExtNo { 
			get {
				return _itemLimitGrpExtNo;
			}
			set {
				// Unchanged values skip the events. The field name passed to OnPropertyChanging
				// must match the indexer's case for the same field.
				if (_itemLimitGrpExtNo != value) {
                    OnPropertyChanging("ItemLimitGrpExtNo", _itemLimitGrpExtNo, "_itemLimitGrpExtNo");
                    _itemLimitGrpExtNo = value;
                    OnPropertyChanged("ItemLimitGrpExtNo");
				}
			}
		}

		/// <summary>
		/// Holds the parent group's number. ItemLimitGrp declares this table as related through the
		/// same ItemLimitGrpNo column.
		/// </summary>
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

		public string ItemNumber { 
			get {
				return _itemNumber;
			}
			set {
				if (_itemNumber != value) {
                    OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
                    _itemNumber = value;
                    OnPropertyChanged("ItemNumber");
				}
			}
		}

		#endregion

		#region Constructors

		protected ItemLimitGrpExt() {// Prevent public direct creation
		}

		public ItemLimitGrpExt(bool startTracking) : base(startTracking) {
		}

		#endregion

		#region Data Access

		/// <summary>
		/// Returns the boxed _itemLimitGrpExtNo, and GetPrimaryKeyMember must name that same field
		/// so the key lookup through the indexer reaches its case.
		/// </summary>
		public override object GetPrimaryKeyValue() {
			return _itemLimitGrpExtNo;
        }

        protected override string GetPrimaryKeyMember() {
            return "_itemLimitGrpExtNo";
        }

        #region IObjectHelper Members

        /// <summary>
        /// Unknown names throw in both accessors. In the setter, a null during loading is ignored.
        /// Outside loading, a null for either int field fails on unboxing, while _itemNumber
        /// accepts null. All writes bypass the change events.
        /// </summary>
        object IObjectHelper.this[string memberName] {
            get {
                switch (memberName) {
                    case "_itemLimitGrpExtNo":
                        return _itemLimitGrpExtNo;
                    case "_itemLimitGrpNo":
                        return _itemLimitGrpNo;
                    case "_itemNumber":
                        return _itemNumber;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set {
                if (value == null && IsLoading)
                    return;
                switch (memberName) {
                    case "_itemLimitGrpExtNo":
                        _itemLimitGrpExtNo = (int)value;
                        break;
                    case "_itemLimitGrpNo":
                        _itemLimitGrpNo = (int)value;
                        break;
                    case "_itemNumber":
                        _itemNumber = (string)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion

        /// <summary>
        /// Orders by ItemLimitGrpExtNo; for example, 10 against 4 gives 1. Comparing rather than
        /// subtracting avoids overflow.
        /// </summary>
        public int CompareTo(ItemLimitGrpExt other) {
            return (_itemLimitGrpExtNo == other._itemLimitGrpExtNo) ? 0 : ((_itemLimitGrpExtNo > other._itemLimitGrpExtNo) ? 1 : -1);
        }

        private static PropertyInfo<bool> DeferredDeleteProperty = RegisterProperty<bool>(new PropertyInfo<bool>("DeferredDelete"));

		#endregion
	}
}
