/*
 * Holds a keyword record: a value string plus an integer object type, keyed by KeywordNo, with
 * LinkedKeyword rows as related children. A validation rule requires a non-blank KeywordValue. The
 * related-table rule for LinkedKeyword is declared in a static method and applied from
 * AddReferentialIntegrityRules. Fields move to and from the mapper by private name through the
 * IObjectHelper indexer.
 */
namespace ValviVik.CribMaster.Data {
    using System;
    using System.ComponentModel;
    using ValviVik.CribMaster.Util;
    using Csla;
    using Csla.Validation;
    using Csla.WORMapper;
    using Csla.WORMapper.Util;
    using Wilson.ORMapper;

    [Serializable]
    [DataObject(true)]
    public class Keyword : PersistBase<Keyword>, IObjectHelper, IComparable<Keyword> {
        private int _keywordNo;
        private int _objectType;
        private string _keywordValue;
        #region  Business Rules

        /// <summary>
        /// Add referential integrity rules for the related child tables.
        /// </summary>
        static void AddClassReferentialIntegrityRules() {
            IMPLEMENT_RELATEDTABLEEX("LinkedKeyword", "KeywordNo", IntegrityRule.Set);
        }

        /// <summary>
        /// Applies the class-level LinkedKeyword rule declared above.
        /// </summary>
        protected override void AddReferentialIntegrityRules() {
            AddClassReferentialIntegrityRules();
        }

        #endregion

        #region Properties
        public WORMapperBusinessListBase<LinkedKeyword> LinkedKeywords {
            get { return GetRelatedChildList<LinkedKeyword>(LinkedKeywordsProperty); }
        }

        /// <summary>
        /// Keeps the base rules and adds one for KeywordValue that fails for null, empty or
        /// whitespace-only text. For example, "  " is broken while "bolt" passes.
        /// </summary>
        protected override void AddBusinessRules() {
            base.AddBusinessRules();
            ValidationRules.AddRule<Keyword>(new RuleHandler<Keyword, RuleArgs>((target, args) => {
                return !string.IsNullOrWhiteSpace(target.KeywordValue);
            }),"KeywordValue");
        }


        /// <summary>
        /// The primary key and an identity column, hidden from property grids and read-only there.
        /// The internal setter lets only this assembly change it.
        /// </summary>
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        [Browsable(false)]
        public int KeywordNo {
            get {
                return _keywordNo;
            }
            internal set {
                if (_keywordNo != value) {
                    OnPropertyChanging("KeywordNo", _keywordNo, "_keywordNo");
                    _keywordNo = value;
                    OnPropertyChanged("KeywordNo");
                }
            }
        }

        [DisplayColumn("Type", 2)]
        public int ObjectType {
            get {
                return _objectType;
            }
            set {
                if (_objectType != value) {
                    OnPropertyChanging("ObjectType", _objectType, "_objectType");
                    _objectType = value;
                    OnPropertyChanged("ObjectType");
                }
            }
        }

        [DisplayColumn("Value", 1)]
        public string KeywordValue {
            get {
                return _keywordValue;
            }
            // Only a different string triggers the events. The comparison is ordinal and
            // case-sensitive, so changing "Bolt" to "bolt" counts as a change.
            set {
                if (_keywordValue != value) {
                    OnPropertyChanging("KeywordValue", _keywordValue, "_keywordValue");
                    _keywordValue = value;
                    OnPropertyChanged("KeywordValue");
                }
            }
        }

        #endregion

        #region Constructors

        protected Keyword() {// Prevent public direct creation
        }

        public Keyword(bool startTracking) : base(startTracking) {
        }

        #endregion

        #region Data Access

        /// <summary>
        /// The key value is the boxed _keywordNo, and GetPrimaryKeyMember names that same field.
        /// </summary>
        public override object GetPrimaryKeyValue() {
            return _keywordNo;
        }

        protected override string GetPrimaryKeyMember() {
            return "_keywordNo";
        }

        #region IObjectHelper Members

        /// <summary>
        /// Maps the three field names, and any other name throws. In the setter, a null during
        /// loading is ignored. Outside loading, a null for _keywordNo or _objectType fails on
        /// unboxing, while _keywordValue accepts it. Writes skip OnPropertyChanging and
        /// OnPropertyChanged.
        /// </summary>
        object IObjectHelper.this[string memberName] {
            get {
                switch (memberName) {
                    case "_keywordNo":
                        return _keywordNo;
                    case "_objectType":
                        return _objectType;
                    case "_keywordValue":
                        return _keywordValue;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set {
                if (value == null && IsLoading)
                    return;
                switch (memberName) {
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

        /// <summary>
        /// Orders by KeywordNo; for example, 1 against 9 gives -1.
        /// </summary>
        public int CompareTo(Keyword other) {
            return (_keywordNo == other._keywordNo) ? 0 : ((_keywordNo > other._keywordNo) ? 1 : -1);
        }

        /// <summary>
        /// The key for the LinkedKeywords list, which is fetched through GetRelatedChildList.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<LinkedKeyword>> LinkedKeywordsProperty = RegisterProperty<WORMapperBusinessListBase<LinkedKeyword>>(new PropertyInfo<WORMapperBusinessListBase<LinkedKeyword>>("LinkedKeywords"));

        #endregion

    }
}
