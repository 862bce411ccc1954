/*
 * Holds one keyword of an item class, stored under the integer ClassKeywordNo and linked to its
 * class through ClassNo. ClassDef reads its keyword list by that link and registers its Cascade
 * rule on the same column. The property setters raise the change calls only on a real change. The
 * mapper uses the IObjectHelper indexer to move the three fields by field name.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A keyword of an item class of the common numbering system.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class ClassKeyword : PersistBase<ClassKeyword>, Wilson.ORMapper.IObjectHelper, IComparable<ClassKeyword>
    {
        #region fields
        private int _classKeywordNo;
        /// <summary>
        /// The link to the owning class, matching the "ClassNo" passed by
        /// ClassDef.ClassKeywordList. Nullable, so a keyword can exist without a class.
        /// </summary>
        private int? _classNo;
        private string _keyword;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int ClassKeywordNo
        {
            get { return _classKeywordNo; }
            set
            {
                if (!(_classKeywordNo == value))
                {
                    OnPropertyChanging("ClassKeywordNo", _classKeywordNo, "_classKeywordNo");
                    _classKeywordNo = value;
                    OnPropertyChanged("ClassKeywordNo");
                }
            }
        }

        public int? ClassNo
        {
            get { return _classNo; }
            set
            {
                // Object.Equals on the boxed nullables treats null and null as equal and 5 and 5
                // as equal, so reassigning the same class raises nothing.
                if (!(System.Object.Equals(_classNo, value)))
                {
                    OnPropertyChanging("ClassNo", _classNo, "_classNo");
                    _classNo = value;
                    OnPropertyChanged("ClassNo");
                }
            }
        }

        public string Keyword
        {
            get { return _keyword; }
            set
            {
                if (!(_keyword == value))
                {
                    OnPropertyChanging("Keyword", _keyword, "_keyword");
                    _keyword = value;
                    OnPropertyChanged("Keyword");
                }
            }
        }

        #endregion

        protected ClassKeyword() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _classKeywordNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_classKeywordNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_classKeywordNo": return _classKeywordNo;
                    case "_classNo": return _classNo;
                    case "_keyword": return _keyword;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // Nulls that arrive while loading are dropped, leaving the field as it is. Outside
                // loading, a null unboxed into _classKeywordNo throws.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_classKeywordNo": _classKeywordNo = (int)value; break;
                    case "_classNo": _classNo = (int?)value; break;
                    case "_keyword": _keyword = (string)value; break;
                    // Any field name other than the three above throws.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(ClassKeyword other)
        {
            // Keywords sort by ClassKeywordNo, not alphabetically by Keyword. other must be
            // non-null.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_classKeywordNo, other._classKeywordNo);
        }
    }
}
