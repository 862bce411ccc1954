/*
 * Maps the ItemType lookup table, an integer member with a description, and adds static rules
 * about which item types may convert into which and which count as serializable. Both properties
 * are marked read-only with internal setters, so code outside this assembly can only read them.
 * The IObjectHelper indexer carries values between the mapper and the fields by field name, and
 * CompareTo orders rows by the integer member. The compatibility check scans a static table of
 * ordered type pairs, so a conversion holds in one direction only if that direction is listed.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data {
    [DataObject()]
    [Serializable]
    public partial class ItemType : PersistBase<ItemType>, INameValueBase<System.Int16, System.String>, Wilson.ORMapper.IObjectHelper, System.IComparable<ItemType>
    {
        #region Attributes

        /// <summary>
        /// Stored as Int32 but exposed to name/value lists as Int16 in ToNameValuePair.
        /// </summary>
        private Int32 _itemTypeMember; // Table:ItemType  Column: ItemTypeMember
        private String _itemTypeDesc;

        #endregion

        public static bool IsCompatibleItemType(ItemTypes FromType, ItemTypes ToType)
        {
            // Linear scan over the rows; GetLength(0) is the row count, eight here. Example:
            // Expendable to Gauge matches the seventh row and returns true, while Gauge to
            // Expendable matches no row and returns false. A type paired with itself also returns
            // false, since no row pairs a type with itself.
            for (int i = 0; i < _compatibleTypes.GetLength(0); i++)
            {
                if (_compatibleTypes[i, 0] == FromType && _compatibleTypes[i, 1] == ToType)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsSerializableItemType(ItemTypes nItemType)
        {
            // True for Gauge, Durable and Kit only; Expendable and Reworkable return false.
            return(nItemType == ItemTypes.Gauge || nItemType == ItemTypes.Durable || nItemType == ItemTypes.Kit);
        }

        protected ItemType()
        { }

        public NameValueListBase<Int16, string>.NameValuePair ToNameValuePair()
        {
            // The cast narrows the Int32 member to the Int16 key type the interface declares.
            return new NameValueListBase<Int16, string>.NameValuePair((Int16)_itemTypeMember, _itemTypeDesc);
        }


        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }
        static private void AddClassReferentialIntegrityRules()
        {
            // Declares a Restrict rule tying this record to the ItemType column of the Inventry
            // table.
            IMPLEMENT_RELATEDTABLEEX("Inventry", "ItemType", Csla.WORMapper.Util.IntegrityRule.Restrict);
        }



        [DataObjectField(true, false)]
        [ReadOnly(true)]
        [DisplayColumn("Type", 1)]
        public Int32 ItemTypeMember
        {
            get
            {
                return _itemTypeMember;
            }
            // Only code in this assembly can change the key; notifications fire only on an actual
            // change.
            internal set { if (_itemTypeMember != value) { OnPropertyChanging("ItemTypeMember", _itemTypeMember, "_itemTypeMember"); _itemTypeMember = value; OnPropertyChanged("ItemTypeMember"); } }
        }

        [ReadOnly(true)]
        [DisplayColumn("Item Type", 0)]
        public String ItemTypeDesc
        {
            get
            {
                return _itemTypeDesc;
            }
            internal set { if (_itemTypeDesc != value) { OnPropertyChanging("ItemTypeDesc", _itemTypeDesc, "_itemTypeDesc"); _itemTypeDesc = value; OnPropertyChanged("ItemTypeDesc"); } }
        }

        public override object GetPrimaryKeyValue()
        {
            return _itemTypeMember;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_itemTypeMember";
        }

        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_itemTypeMember":
                        return _itemTypeMember;
                    case "_itemTypeDesc":
                        return _itemTypeDesc;
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // During load a null is skipped; outside loading, a null for _itemTypeMember would
                // fail the Int32 unboxing cast.
                if (value == null && IsLoading == true)
                    return;

                switch (memberName)
                {
                    case "_itemTypeMember":
                        // The value must be a boxed Int32; a boxed Int16 or Int64 would throw
                        // InvalidCastException here.
                        _itemTypeMember = (System.Int32)value;
                        break;
                    case "_itemTypeDesc":
                        _itemTypeDesc = (System.String)value;
                        break;
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }


        #region IComparable<ItemType> Members

        public int CompareTo(ItemType other)
        {
            // Explicit comparisons yield exactly -1, 0 or 1; subtracting the two Int32 members
            // could overflow for far-apart values.
            if (this._itemTypeMember == other._itemTypeMember)
            {
                return 0;
            }
            if (this._itemTypeMember > other._itemTypeMember)
            {
                return 1;
            }
            return -1;
        }

        #endregion
        /// <summary>
        /// Each row is an ordered (from, to) pair read by IsCompatibleItemType. Gauge appears only
        /// as a target and Kit not at all, so nothing converts from Gauge, and nothing converts to
        /// or from Kit.
        /// </summary>
        static private ItemTypes[,] _compatibleTypes = {
                                             {ItemTypes.Expendable, ItemTypes.Durable},
                                             {ItemTypes.Expendable, ItemTypes.Reworkable},
                                             {ItemTypes.Durable, ItemTypes.Expendable},
                                             {ItemTypes.Durable, ItemTypes.Reworkable},
                                             {ItemTypes.Reworkable, ItemTypes.Expendable},
                                             {ItemTypes.Reworkable, ItemTypes.Durable},
                                             {ItemTypes.Expendable, ItemTypes.Gauge},
                                             {ItemTypes.Durable, ItemTypes.Gauge}
                                                 };
    }
}
