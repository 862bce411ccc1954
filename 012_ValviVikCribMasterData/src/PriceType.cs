/*
 * Maps one pricing-type row, a short member number and a description, onto an object. The setters
 * go through the base class change hooks, but only when the new value differs. The indexer gives
 * the Wilson mapper direct field access by field name, throwing for any other name. The number
 * serves as the key for persistence, for name/value list entries and for sorting.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A way of pricing issues (table PRICETYPE).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class PriceType : PersistBase<PriceType>, Csla.WORMapper.INameValueBase<short, string>, Wilson.ORMapper.IObjectHelper, IComparable<PriceType>
    {
        #region fields
        private short _priceTypeMember;
        private string _priceTypeDesc;
        #endregion

        /// <summary>
        /// Pairs the member number as key with the description as value, e.g. 4 and its
        /// description.
        /// </summary>
        public Csla.NameValueListBase<short, string>.NameValuePair ToNameValuePair()
        {
            return new Csla.NameValueListBase<short, string>.NameValuePair(_priceTypeMember, _priceTypeDesc);
        }

        #region Public Properties
        /// <summary>
        /// Unlike the other lookup types, this marks the number as primary key but not identity, so
        /// designers expect the value to be supplied rather than generated.
        /// </summary>
        [DataObjectField(true, false)]
        public short PriceTypeMember
        {
            get { return _priceTypeMember; }
            set
            {
                // An equal value is ignored. The previous value goes to OnPropertyChanging before
                // the field changes.
                if (!(_priceTypeMember == value))
                {
                    OnPropertyChanging("PriceTypeMember", _priceTypeMember, "_priceTypeMember");
                    _priceTypeMember = value;
                    OnPropertyChanged("PriceTypeMember");
                }
            }
        }

        public string PriceTypeDesc
        {
            get { return _priceTypeDesc; }
            set
            {
                if (!(_priceTypeDesc == value))
                {
                    OnPropertyChanging("PriceTypeDesc", _priceTypeDesc, "_priceTypeDesc");
                    _priceTypeDesc = value;
                    OnPropertyChanged("PriceTypeDesc");
                }
            }
        }

        #endregion

        protected PriceType() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _priceTypeMember;
        }

        protected override string GetPrimaryKeyMember()
        {
            // Must stay identical to the indexer case label "_priceTypeMember".
            return "_priceTypeMember";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_priceTypeMember": return _priceTypeMember;
                    case "_priceTypeDesc": return _priceTypeDesc;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // Without this, a null column during loading would hit the unboxing cast and throw
                // NullReferenceException; instead the field keeps its value. The cast accepts only
                // a boxed short, so an int throws InvalidCastException. Direct field writes raise
                // no change notification.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_priceTypeMember": _priceTypeMember = (short)value; break;
                    case "_priceTypeDesc": _priceTypeDesc = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(PriceType other)
        {
            // Compares member numbers, so 1 sorts before 2. A null other throws
            // NullReferenceException.
            return System.Collections.Generic.Comparer<short>.Default.Compare(_priceTypeMember, other._priceTypeMember);
        }
    }
}
