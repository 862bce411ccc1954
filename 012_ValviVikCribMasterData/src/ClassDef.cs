using System;
using System.ComponentModel;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A major or minor item class of the common numbering system.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class ClassDef : PersistBase<ClassDef>, Wilson.ORMapper.IObjectHelper, IComparable<ClassDef>
    {
        #region fields
        private int _classNo;
        private int? _parentClassNo;
        private string _classIDCode;
        private string _classDesc1Code;
        private string _classDesc2Code;
        private short? _defaultItemTypeNo;
        private bool? _defaultSerialized;
        private bool? _useSeqID;
        private int? _nextSeqID;
        private int? _minSeqDigits;
        private string _className;
        private string _defaultItemClass;
        private string _classComments;
        private string _classDefinition;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int ClassNo
        {
            get { return _classNo; }
            set
            {
                if (!(_classNo == value))
                {
                    OnPropertyChanging("ClassNo", _classNo, "_classNo");
                    _classNo = value;
                    OnPropertyChanged("ClassNo");
                }
            }
        }

        public int? ParentClassNo
        {
            get { return _parentClassNo; }
            set
            {
                if (!(System.Object.Equals(_parentClassNo, value)))
                {
                    OnPropertyChanging("ParentClassNo", _parentClassNo, "_parentClassNo");
                    _parentClassNo = value;
                    OnPropertyChanged("ParentClassNo");
                }
            }
        }

        public string ClassIDCode
        {
            get { return _classIDCode; }
            set
            {
                if (!(_classIDCode == value))
                {
                    OnPropertyChanging("ClassIDCode", _classIDCode, "_classIDCode");
                    _classIDCode = value;
                    OnPropertyChanged("ClassIDCode");
                }
            }
        }

        public string ClassDesc1Code
        {
            get { return _classDesc1Code; }
            set
            {
                if (!(_classDesc1Code == value))
                {
                    OnPropertyChanging("ClassDesc1Code", _classDesc1Code, "_classDesc1Code");
                    _classDesc1Code = value;
                    OnPropertyChanged("ClassDesc1Code");
                }
            }
        }

        public string ClassDesc2Code
        {
            get { return _classDesc2Code; }
            set
            {
                if (!(_classDesc2Code == value))
                {
                    OnPropertyChanging("ClassDesc2Code", _classDesc2Code, "_classDesc2Code");
                    _classDesc2Code = value;
                    OnPropertyChanged("ClassDesc2Code");
                }
            }
        }

        public short? DefaultItemTypeNo
        {
            get { return _defaultItemTypeNo; }
            set
            {
                if (!(System.Object.Equals(_defaultItemTypeNo, value)))
                {
                    OnPropertyChanging("DefaultItemTypeNo", _defaultItemTypeNo, "_defaultItemTypeNo");
                    _defaultItemTypeNo = value;
                    OnPropertyChanged("DefaultItemTypeNo");
                    OnPropertyChanged("CanSetSerialized");
                }
            }
        }

        public bool? DefaultSerialized
        {
            get { return _defaultSerialized; }
            set
            {
                if (!(System.Object.Equals(_defaultSerialized, value)))
                {
                    OnPropertyChanging("DefaultSerialized", _defaultSerialized, "_defaultSerialized");
                    _defaultSerialized = value;
                    OnPropertyChanged("DefaultSerialized");
                }
            }
        }

        public bool? UseSeqID
        {
            get { return _useSeqID; }
            set
            {
                if (!(System.Object.Equals(_useSeqID, value)))
                {
                    OnPropertyChanging("UseSeqID", _useSeqID, "_useSeqID");
                    _useSeqID = value;
                    OnPropertyChanged("UseSeqID");
                }
            }
        }

        public int? NextSeqID
        {
            get { return _nextSeqID; }
            set
            {
                if (!(System.Object.Equals(_nextSeqID, value)))
                {
                    OnPropertyChanging("NextSeqID", _nextSeqID, "_nextSeqID");
                    _nextSeqID = value;
                    OnPropertyChanged("NextSeqID");
                }
            }
        }

        public int? MinSeqDigits
        {
            get { return _minSeqDigits; }
            set
            {
                if (!(System.Object.Equals(_minSeqDigits, value)))
                {
                    OnPropertyChanging("MinSeqDigits", _minSeqDigits, "_minSeqDigits");
                    _minSeqDigits = value;
                    OnPropertyChanged("MinSeqDigits");
                }
            }
        }

        public string ClassName
        {
            get { return _className; }
            set
            {
                if (!(_className == value))
                {
                    OnPropertyChanging("ClassName", _className, "_className");
                    _className = value;
                    OnPropertyChanged("ClassName");
                }
            }
        }

        /// <summary>The item group (ITEMCLASS) the class's items take.</summary>
        public string DefaultItemClass
        {
            get { return _defaultItemClass; }
            set
            {
                if (!(_defaultItemClass == value))
                {
                    OnPropertyChanging("DefaultItemClass", _defaultItemClass, "_defaultItemClass");
                    _defaultItemClass = value;
                    OnPropertyChanged("DefaultItemClass");
                }
            }
        }

        public string ClassComments
        {
            get { return _classComments; }
            set
            {
                if (!(_classComments == value))
                {
                    OnPropertyChanging("ClassComments", _classComments, "_classComments");
                    _classComments = value;
                    OnPropertyChanged("ClassComments");
                }
            }
        }

        public string ClassDefinition
        {
            get { return _classDefinition; }
            set
            {
                if (!(_classDefinition == value))
                {
                    OnPropertyChanging("ClassDefinition", _classDefinition, "_classDefinition");
                    _classDefinition = value;
                    OnPropertyChanged("ClassDefinition");
                }
            }
        }

        /// <summary>
        /// Whether the class's items may be chosen serialized or not: only for a default item type
        /// that can be serialized, other than a gauge, which always is.
        /// </summary>
        [Browsable(false)]
        public bool CanSetSerialized
        {
            get
            {
                return _defaultItemTypeNo.HasValue && (ItemTypes)_defaultItemTypeNo.Value != ItemTypes.Gauge
                    && ItemType.IsSerializableItemType((ItemTypes)_defaultItemTypeNo.Value);
            }
        }

        #endregion

        #region Childs
        static PropertyInfo<WORMapperBusinessListBase<ClassKeyword>> ClassKeywordListProperty =
           RegisterProperty<WORMapperBusinessListBase<ClassKeyword>>(new PropertyInfo<WORMapperBusinessListBase<ClassKeyword>>("ClassKeywordList"));

        static PropertyInfo<WORMapperBusinessListBase<AttributeDef>> AttributeDefListProperty =
           RegisterProperty<WORMapperBusinessListBase<AttributeDef>>(new PropertyInfo<WORMapperBusinessListBase<AttributeDef>>("AttributeDefList"));

        /// <summary>The keywords of the class; saved with the class.</summary>
        public WORMapperBusinessListBase<ClassKeyword> ClassKeywordList
        {
            get { return GetRelatedChildList<ClassKeyword>(ClassKeywordListProperty, "ClassNo"); }
        }

        /// <summary>The attribute definitions of the class in sequence order; saved with the class.</summary>
        public WORMapperBusinessListBase<AttributeDef> AttributeDefList
        {
            get { return GetRelatedChildList<AttributeDef>(AttributeDefListProperty, "AttributeClassNo", "AttributeSequence"); }
        }
        #endregion

        /// <summary>
        /// The keyword typed on the class page before it is added to or removed from the keyword
        /// list; not stored.
        /// </summary>
        [Browsable(false)]
        public string NewClassKeyword { get; set; }

        protected ClassDef() { /* require use of factory methods */ }

        protected override void AddReferentialIntegrityRules()
        {
            // The keywords and attribute definitions of a class go with it.
            IMPLEMENT_RELATEDTABLEEX("ClassKeyword", "ClassNo", IntegrityRule.Cascade);
            IMPLEMENT_RELATEDTABLEEX("AttributeDef", "AttributeClassNo", IntegrityRule.Cascade);
        }

        /// <summary>
        /// Sets NextSeqID one past the highest sequence given to a common item of this class or of
        /// a minor class under it; with no such item NextSeqID stays as it is.
        /// </summary>
        public void RecalculateMaxSequentialID()
        {
            int? max = CommonItem.GetScalar<int>("MAX(CIGenSequence)",
                "ClassNo = {0} OR ClassNo IN (SELECT ClassNo FROM ClassDef WHERE ParentClassNo = {0})", ClassNo);
            if (max.HasValue)
                NextSeqID = max.Value + 1;
        }

        /// <summary>A minor class is one under a major class (a parent class is set).</summary>
        public bool IsMinorClass
        {
            get { return ParentClassNo.GetValueOrDefault() != 0; }
        }

        /// <summary>
        /// The highest attribute sequence of the class's attribute definitions (0 when none).
        /// </summary>
        public int GetMaxAttributeSequence()
        {
            return AttributeDef.GetScalar<int>("MAX(AttributeSequence)", "AttributeClassNo = {0}", ClassNo).GetValueOrDefault(0);
        }

        public override object GetPrimaryKeyValue()
        {
            return _classNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_classNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_classNo": return _classNo;
                    case "_parentClassNo": return _parentClassNo;
                    case "_classIDCode": return _classIDCode;
                    case "_classDesc1Code": return _classDesc1Code;
                    case "_classDesc2Code": return _classDesc2Code;
                    case "_defaultItemTypeNo": return _defaultItemTypeNo;
                    case "_defaultSerialized": return _defaultSerialized;
                    case "_useSeqID": return _useSeqID;
                    case "_nextSeqID": return _nextSeqID;
                    case "_minSeqDigits": return _minSeqDigits;
                    case "_className": return _className;
                    case "_defaultItemClass": return _defaultItemClass;
                    case "_classComments": return _classComments;
                    case "_classDefinition": return _classDefinition;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_classNo": _classNo = (int)value; break;
                    case "_parentClassNo": _parentClassNo = (int?)value; break;
                    case "_classIDCode": _classIDCode = (string)value; break;
                    case "_classDesc1Code": _classDesc1Code = (string)value; break;
                    case "_classDesc2Code": _classDesc2Code = (string)value; break;
                    case "_defaultItemTypeNo": _defaultItemTypeNo = (short?)value; break;
                    case "_defaultSerialized": _defaultSerialized = (bool?)value; break;
                    case "_useSeqID": _useSeqID = (bool?)value; break;
                    case "_nextSeqID": _nextSeqID = (int?)value; break;
                    case "_minSeqDigits": _minSeqDigits = (int?)value; break;
                    case "_className": _className = (string)value; break;
                    case "_defaultItemClass": _defaultItemClass = (string)value; break;
                    case "_classComments": _classComments = (string)value; break;
                    case "_classDefinition": _classDefinition = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(ClassDef other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_classNo, other._classNo);
        }
    }
}
