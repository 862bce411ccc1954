/*
 * Maps one PO type row, a short number and its description, onto an object. The public setters
 * change a field and notify the base class only when the value differs. The Wilson mapper bypasses
 * them, getting and setting fields by name through the indexer. The class also supplies a
 * name/value pair for Csla lookup lists and a numeric ordering by type number.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// PoType persistent class (table PoType).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class PoType : PersistBase<PoType>, INameValueBase<short, string>, Wilson.ORMapper.IObjectHelper, IComparable<PoType>
    {
        #region fields
        private short _pOTypeNo;
        private string _pOTypeDescription;
        #endregion

        /// <summary>
        /// Key is the type number, value the description; type 1 with a null description yields key
        /// 1 and a null value.
        /// </summary>
        public Csla.NameValueListBase<short, string>.NameValuePair ToNameValuePair()
        {
            return new Csla.NameValueListBase<short, string>.NameValuePair(_pOTypeNo, _pOTypeDescription);
        }

        #region Public Properties
        /// <summary>
        /// Declares the number to designers as primary key and identity column.
        /// </summary>
        [DataObjectField(true, true)]
        public short POTypeNo
        {
            get { return _pOTypeNo; }
            set
            {
                // No notification fires when the number is unchanged. The old number is handed to
                // OnPropertyChanging ahead of the write.
                if (!(_pOTypeNo == value))
                {
                    OnPropertyChanging("POTypeNo", _pOTypeNo, "_pOTypeNo");
                    _pOTypeNo = value;
                    OnPropertyChanged("POTypeNo");
                }
            }
        }

        public string POTypeDescription
        {
            get { return _pOTypeDescription; }
            set
            {
                if (!(_pOTypeDescription == value))
                {
                    OnPropertyChanging("POTypeDescription", _pOTypeDescription, "_pOTypeDescription");
                    _pOTypeDescription = value;
                    OnPropertyChanged("POTypeDescription");
                }
            }
        }

        #endregion

        protected PoType() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _pOTypeNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            // The indexer recognises only "_pOTypeNo" for the key, so this string and that case
            // label must change together.
            return "_pOTypeNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_pOTypeNo": return _pOTypeNo;
                    case "_pOTypeDescription": return _pOTypeDescription;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // This return keeps a null column from reaching (short)value, which would throw
                // NullReferenceException. The number stays at its current value, 0 if never set. A
                // boxed int in place of a boxed short still throws InvalidCastException. Outside
                // loading, a null description is stored as null.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_pOTypeNo": _pOTypeNo = (short)value; break;
                    case "_pOTypeDescription": _pOTypeDescription = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(PoType other)
        {
            // Numeric order on the type number: 5 against 2 gives a positive result. A null other
            // throws NullReferenceException.
            return System.Collections.Generic.Comparer<short>.Default.Compare(_pOTypeNo, other._pOTypeNo);
        }
    }
}
