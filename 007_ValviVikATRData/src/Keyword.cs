using Csla;
using Csla.WORMapper;
using Wilson.ORMapper;
using System;
using System.ComponentModel;

namespace ValviVik.ATR.Data
{
    /// <summary>
    /// Keyword row keyed by KeywordNo, with its links loaded lazily by KeywordNo.
    /// </summary>
    [Serializable()]
    [ForceLocal()]
    [DataObject(true)]
    public class Keyword : PersistBase<Keyword>, IObjectHelper, IComparable<Keyword>
    {
        private int _keywordNo;
        private int _objectType;
        private string _keywordValue;

        /// <summary>
        /// Get or set the property KeywordNo.
        /// This is primary key property, this property is mapped to database column KeywordNo.
        /// </summary>
        [DataObjectField(true, false), ReadOnly(true), Browsable(false)]
        public int KeywordNo
        {
            get { return _keywordNo; }
            internal set
            {
                if (_keywordNo != value)
                {
                    OnPropertyChanging("KeywordNo", _keywordNo, "_keywordNo");
                    _keywordNo = value;
                    OnPropertyChanged("KeywordNo");
                }
            }
        }

        /// <summary>
        /// Get or set the property ObjectType,
        /// this property is mapped to database column ObjectType.
        /// </summary>
        public int ObjectType
        {
            get { return _objectType; }
            set
            {
                if (_objectType != value)
                {
                    OnPropertyChanging("ObjectType", _objectType, "_objectType");
                    _objectType = value;
                    OnPropertyChanged("ObjectType");
                }
            }
        }

        /// <summary>
        /// Get or set the property KeywordValue,
        /// this property is mapped to database column KeywordValue.
        /// </summary>
        public string KeywordValue
        {
            get { return _keywordValue; }
            set
            {
                if (_keywordValue != value)
                {
                    OnPropertyChanging("KeywordValue", _keywordValue, "_keywordValue");
                    _keywordValue = value;
                    OnPropertyChanged("KeywordValue");
                }
            }
        }

        /// <summary>
        /// Registers the LinkedKeywords name with the CSLA property system.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<LinkedKeyword>> LinkedKeywordsProperty =
            RegisterProperty<WORMapperBusinessListBase<LinkedKeyword>>(new PropertyInfo<WORMapperBusinessListBase<LinkedKeyword>>("LinkedKeywords"));
        private WORMapperBusinessListBase<LinkedKeyword> _linkedKeywordProperty;
        /// <summary>
        /// Get a list of LinkedKeyword objects
        /// </summary>
        /// <value>A list of <see cref="LinkedKeyword"/> objects.</value>
        public WORMapperBusinessListBase<LinkedKeyword> LinkedKeywords
        {
            // Loaded on first read and then kept. Links added in the database later are not seen,
            // and changing KeywordNo does not reload the list.
            get
            {
                if (_linkedKeywordProperty == null)
                    _linkedKeywordProperty = LinkedKeyword.GetList("KeywordNo={0}", string.Empty, KeywordNo);
                return _linkedKeywordProperty;
            }
        }

        /// <summary>
        /// Copies the fields from the source keyword into src; the parameter names are the reverse
        /// of the direction of the copy. The value is trimmed, and a null KeywordValue throws.
        /// </summary>
        public static void MatchInfo(Keyword src, ValviVik.CribMaster.Data.Keyword target)
        {
            src.KeywordNo = target.KeywordNo;
            src.ObjectType = target.ObjectType;
            src.KeywordValue = target.KeywordValue.Trim();
        }
        public static Keyword Create(ValviVik.CribMaster.Data.Keyword src)
        {
            Keyword keyword = Keyword.Create();
            // This assignment is repeated inside MatchInfo, so the result is the same if it is
            // removed.
            keyword.KeywordNo = src.KeywordNo;
            Keyword.MatchInfo(keyword, src);

            return keyword;
        }

        /// <summary>
        /// Display text such as "Drill (3)" for a keyword with three links. The first read of it
        /// triggers the link query.
        /// </summary>
        public string KeywordWithLinkCount
        {
            get { return string.Format("{0} ({1})", KeywordValue, LinkedKeywords.Count); }
        }
    #region Factory Methods
        /// <summary>
        /// Constructor of Keyword.
        /// It is protected scope, so you cannot create any instance of this type directly.
        /// </summary>
        protected Keyword()
        {
        }
        #region IPersistenceObject support

        /// <summary>
        /// Return this object's primary key value
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _keywordNo;
        }

        /// <summary>
        /// Return this object's primary key member name
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_keywordNo";
        }

        #endregion


        #endregion

        #region Data Source Creation
        /// <summary>
        /// Keyword Implementation of IObjectHelper.this
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_keywordNo":
                        return _keywordNo;

                    case "_objectType":
                        return _objectType;

                    case "_keywordValue":
                        return _keywordValue;

                    default:
                        // Unlike Inventry, an unknown member name throws here, so every new mapped
                        // column needs a case in both the get and set blocks.
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null database value is skipped, so the int fields keep their
                // value instead of failing on an unboxing cast.
                if (value == null && this.IsLoading)
                    return;
                switch (memberName)
                {
                    case "_keywordNo":
                        _keywordNo = (int)value;
                        break;

                    case "_objectType":
                        _objectType = (int)value;
                        break;

                    case "_keywordValue":
                        _keywordValue = (string)value;
                        break;

                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        #endregion
        #region IComparable Support
        /// <summary>
        /// Orders by KeywordNo alone. Two keywords with the same number compare equal whatever
        /// their values.
        /// </summary>
        public int CompareTo(Keyword other)
        {
            if (this._keywordNo == other._keywordNo)
                return 0;
            else if (this._keywordNo > other._keywordNo)
                return 1;
            else
                return -1;
        }
        #endregion

        #region Global Cache Support

        #region Global Cache Support
        /// <summary>
        /// Get or set a global cache. <br/>
        /// For getter, you can only use this after you gave a value to this property, otherwise an exception will be raised.
        /// </summary>
        public static KeywordCache GlobalCache { get; set; }
        #endregion

        #endregion
    }
}

namespace ValviVik.ATR.Data
{
    /// <summary>
    /// What a keyword belongs to (Keyword.ObjectType): items, numbered as the linked-file table
    /// types number them.
    /// </summary>
    public static class ObjectTypes
    {
        public const int Item = 0;
    }
}
