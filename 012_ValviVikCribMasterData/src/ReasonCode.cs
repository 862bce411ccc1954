/*
 * Maps the ReasonCode table to an object whose only column is its integer key, ReasonCodeNo. The
 * mapper reads and writes that key through the IObjectHelper indexer by the private field's name,
 * and GetPrimaryKeyMember returns the same name, so the two strings must match. The public setter
 * raises change notices, while the indexer writes the field directly and raises none. A lazily
 * built static ObjectCache keyed by int is shared by all callers, and CompareTo sorts instances by
 * the key.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// ReasonCode persistent class (table ReasonCode).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class ReasonCode : PersistBase<ReasonCode>, Wilson.ORMapper.IObjectHelper, IComparable<ReasonCode>
    {
        #region fields
        private int _reasonCodeNo;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int ReasonCodeNo
        {
            get { return _reasonCodeNo; }
            set
            {
                // An equal value returns early, so assigning the current key raises no change
                // notice.
                if (!(_reasonCodeNo == value))
                {
                    OnPropertyChanging("ReasonCodeNo", _reasonCodeNo, "_reasonCodeNo");
                    _reasonCodeNo = value;
                    OnPropertyChanged("ReasonCodeNo");
                }
            }
        }

        #endregion

        protected ReasonCode() { /* require use of factory methods */ }

        private static Csla.WORMapper.Util.ObjectCache<ReasonCode, int> _reasonCodeCache;

        public static Csla.WORMapper.Util.ObjectCache<ReasonCode, int> ReasonCodeCache
        {
            get
            {
                // Built on the first read and then shared by every later caller.
                if (_reasonCodeCache == null)
                    _reasonCodeCache = new Csla.WORMapper.Util.ObjectCache<ReasonCode, int>();
                return _reasonCodeCache;
            }
        }

        public override object GetPrimaryKeyValue()
        {
            return _reasonCodeNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_reasonCodeNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_reasonCodeNo": return _reasonCodeNo;
                    // Any name other than the mapped field throws, so a new column needs a case in
                    // both the getter and the setter.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While the object is loading, a null column value is skipped and the field keeps
                // its prior value, for example 0 on a fresh instance.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_reasonCodeNo": _reasonCodeNo = (int)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(ReasonCode other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_reasonCodeNo, other._reasonCodeNo);
        }
    }
}
