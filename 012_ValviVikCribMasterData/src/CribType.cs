/*
 * Maps one crib-type row, a number and a description, to an editable business object that can also
 * serve as an entry in a short-keyed name/value list. Both setters report the old value and the
 * backing field's name before they change anything. The mapper reads and writes the same fields by
 * name through the IObjectHelper indexer. Instances sort by their number.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A kind of crib (table CRIBTYPE).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class CribType : PersistBase<CribType>, INameValueBase<short, string>, Wilson.ORMapper.IObjectHelper, IComparable<CribType>
    {
        #region fields
        private int _cribTypeMember;
        private string _description;
        #endregion

        /// <summary>
        /// Narrows the int key to short for the list entry, so the entry keeps the key exactly only
        /// while it lies between -32768 and 32767.
        /// </summary>
        public Csla.NameValueListBase<short, string>.NameValuePair ToNameValuePair()
        {
            return new Csla.NameValueListBase<short, string>.NameValuePair((short)_cribTypeMember, _description);
        }

        #region Public Properties
        [DataObjectField(true, false)]
        public int CribTypeMember
        {
            get { return _cribTypeMember; }
            set
            {
                // Nothing is raised when the value is unchanged. Otherwise the old value and the
                // field name go to the base before the assignment, and the change is announced
                // after it.
                if (!(_cribTypeMember == value))
                {
                    OnPropertyChanging("CribTypeMember", _cribTypeMember, "_cribTypeMember");
                    _cribTypeMember = value;
                    OnPropertyChanged("CribTypeMember");
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (!(_description == value))
                {
                    OnPropertyChanging("Description", _description, "_description");
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        #endregion

        protected CribType() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _cribTypeMember;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_cribTypeMember";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_cribTypeMember": return _cribTypeMember;
                    case "_description": return _description;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // Nulls are dropped during a load, which leaves the field at 0 or null.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // These are direct casts, so the mapper must hand over a boxed int and a
                    // string; any other type throws InvalidCastException.
                    case "_cribTypeMember": _cribTypeMember = (int)value; break;
                    case "_description": _description = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// Orders by the number alone, using the default int comparer, so two types with the same
        /// number compare equal whatever their descriptions.
        /// </summary>
        public int CompareTo(CribType other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_cribTypeMember, other._cribTypeMember);
        }
    }
}
