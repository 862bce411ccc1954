/*
 * Defines the business object for one attribute definition in the CNS schema category, stored
 * through a CSLA layer over the Wilson ORMapper. Its database columns live in private fields
 * behind change-notifying properties, and the mapper reads and writes them by field-name string
 * through the IObjectHelper indexer. The major and minor class objects come from dependency
 * properties keyed on MajorClassNo and AttributeClassNo; the major number is derived lazily from
 * the minor class's parent, and changing it clears the minor class. When the object is attached to
 * a parent ClassDef it takes the next free sequence. A static helper turns a list of attribute
 * criteria into EXISTS subqueries that filter rows of another table by its CINO column.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using System.Linq;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Binds the type to the CNS database key and ties create, delete, edit and view to named
    /// permission strings. Lists of these objects sort by AttributeSequence by default, which
    /// differs from the CompareTo ordering further down.
    /// </summary>
    [Serializable()]
    [DatabaseKey("CNS")]
    [Permission(PermissionType.Create, "Common Numbering System:Edit Attribute Definition")]
    [Permission(PermissionType.Delete, "Common Numbering System:Delete Attribute Definition")]
    [Permission(PermissionType.Edit, "Common Numbering System:Edit Attribute Definition")]
    [Permission(PermissionType.View, "Common Numbering System:View")]
    [DisplayName("Attribute")]
    [DefaultSort("AttributeSequence")]
    [System.ComponentModel.DataObject]
    public class AttributeDef : PersistBase<AttributeDef>, ISequence, IPrimaryDescription, IAttributeValue, Wilson.ORMapper.IObjectHelper, IComparable<AttributeDef>
    {
        #region Attributes

        // Need DependencyProperty to help having the correct ClassDef when
        // user changes the value in AttributeClassNo.
        static DependencyPropertyInfo<ClassDef, int> ClassDefObjectProperty =
            (DependencyPropertyInfo<ClassDef, int>)RegisterProperty<ClassDef>(new DependencyPropertyInfo<ClassDef, int>("ClassDefObject", "AttributeClassNo"));

        /// <summary>
        /// MajorClassNo is held in the field manager, not in a mapped field, so it is never
        /// persisted and has no case in the IObjectHelper indexer.
        /// </summary>
        static PropertyInfo<int> MajorClassNoProperty = RegisterProperty(new PropertyInfo<int>("MajorClassNo"));
        /// <summary>
        /// Resolves the major ClassDef from MajorClassNo, in the same way ClassDefObjectProperty
        /// resolves the minor class from AttributeClassNo.
        /// </summary>
        static DependencyPropertyInfo<ClassDef, int> MajorClassDefObjectProperty =
            (DependencyPropertyInfo<ClassDef, int>)RegisterProperty<ClassDef>(new DependencyPropertyInfo<ClassDef, int>("MajorClassDef", "MajorClassNo"));

        /// <summary>
        /// FromValue and ToValue are search criteria held only in the field manager;
        /// SetSearchFilter reads them through IAttributeValue and they are never mapped to columns.
        /// </summary>
        static PropertyInfo<string> FromValueProperty = RegisterProperty(new PropertyInfo<string>("FromValue"));
        static PropertyInfo<string> ToValueProperty = RegisterProperty(new PropertyInfo<string>("ToValue"));

        /// <summary>
        /// The names of these backing fields must match, character for character, the strings
        /// passed to OnPropertyChanging, the case labels of the IObjectHelper indexer and
        /// GetPrimaryKeyMember, because the mapper finds each column by these strings.
        /// </summary>
        private int _attributeDefNo;
        private int _attributeClassNo;
        private string _attributeName;
        private byte? _attributeTypeNo;
        private string _attributeIDCode;
        private byte? _attributeSequence;
        private string _attributeDesc1Code;
        private string _attributeDesc2Code;
        private byte? _valueIDGenType;
        private byte? _valueIDLen;
        private byte? _valueDesc1GenType;
        private byte? _valueDesc1Len;
        private byte? _valueDesc2GenType;
        private byte? _valueDesc2Len;
        private string _attributeComments;
        private string _attributeDefinition;
        private bool? _valueOptional;
        private bool? _useValueList;
        private decimal? _attributeMinValue;
        private decimal? _attributeMaxValue;
        private int? _ovrAVLAttributeDefNo;
        private DateTime? _attributedefAdddate;
        private string _attributedefAdduid;
        private DateTime? _attributedefUpdatedate;
        private string _attributedefUpdateuid;
        private bool? _nonUnique;
        #endregion

        #region Childs
        /// <summary>
        /// Registered property for the related AttributeValueList rows; the AttributeValueListList
        /// getter loads the list through it.
        /// </summary>
        static PropertyInfo<WORMapperBusinessListBase<AttributeValueList>> AttributeValueListListProperty =
           RegisterProperty<WORMapperBusinessListBase<AttributeValueList>>(new PropertyInfo<WORMapperBusinessListBase<AttributeValueList>>("AttributeValueListList"));

        /// <summary>
        /// Registered property for the audit history rows; the AuditHistory getter loads the list
        /// through it.
        /// </summary>
        static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty
            = RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));

        #endregion
        #region Constructors
        /// <summary>
        /// Must have a default constructor for handling new parent.
        /// </summary>
        protected AttributeDef() 
        { }

        /// <summary>
        /// Hands startTracking straight to the base constructor, which decides whether change
        /// tracking starts at construction.
        /// </summary>
        public AttributeDef(bool startTracking)
            : base(startTracking)
        {
        }


        protected override void DataPortal_Create()
        {
            // The base create runs first so that the three defaults below are applied to an
            // initialized object. They are set through the properties, which also raise change
            // notifications.
            base.DataPortal_Create();
            // Gives AttributeTypeNo a non-null starting value; AddBusinessRules requires this
            // nullable field to have a value.
            AttributeTypeNo = 0;
            ValueOptional = false;
            UseValueList = false;
        }

        #endregion

        public override object GetPrimaryKeyValue()
        {
            // Returns the boxed int key. A new object that has not been saved yet returns the
            // default 0.
            return _attributeDefNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            // The returned string is the field name the mapper uses as the key member, and it
            // matches the "_attributeDefNo" case in the indexer.
            return "_attributeDefNo";
        }

        static AttributeDef()
        {
            // Runs once per type before first use and sets the schema category for
            // RetrieveBase<AttributeDef> to CNS, which agrees with the DatabaseKey("CNS")
            // attribute.
            RetrieveBase<AttributeDef>._SchemaCategory = SchemaCategory.CNS;
        }

        public override void OnNewParent(Csla.Core.IParent parent)
        {
            // The base call runs first so that GetBaseObject can return the new parent before the
            // sequence is worked out.
            base.OnNewParent(parent);
            // An existing sequence is kept. Only an unset one is filled, so reparenting an already
            // ordered attribute does not renumber it.
            if (AttributeSequence == null)
            {
                var classObj = this.GetBaseObject() as ClassDef;
                if (classObj != null)
                {
                    // The new sequence is one past the class's current maximum: if the highest is
                    // 4, this attribute gets 5. The cast to byte wraps in an unchecked context, so
                    // a maximum of 255 gives 0. If the parent is not a ClassDef, the sequence
                    // stays null.
                    AttributeSequence = (byte)(classObj.GetMaxAttributeSequence() + 1);
                }
            }
        }

        #region Public Functions

        /// <summary>
        /// Checks whether this info object is defined by the passed in type.
        /// </summary>
        /// <param name="type">Type of this info object.</param>
        /// <returns>Yes, if this info object is defined by the type. No, otherwise.</returns>
        public bool IsType(AttributeType.Types type)
        {
            // A null AttributeTypeNo counts as 0, so it matches whichever enum member has the
            // value 0.
            return AttributeTypeNo.GetValueOrDefault() == (byte)type;
        }

        #endregion

        #region Session Properties

        /// <summary>
        /// Returns the ClassDef for the current AttributeClassNo through the dependency property.
        /// Browsable(false) keeps it out of property grids.
        /// </summary>
        [Browsable(false)]
        public ClassDef MinorClassDefObject { get { return GetDependencyProperty<ClassDef, int>(ClassDefObjectProperty, AttributeClassNo); } }

        // explicit implement Sequence to work with move contoller.
        int ISequence.Sequence { get { return AttributeSequence.GetValueOrDefault(); } set { AttributeSequence = (byte)value; } }

        public string AttributeTypeName
        {
            // Looks the type up with the nullable AttributeTypeNo as it stands; the Get call
            // decides what happens for null or for a number it does not know.
            get { return AttributeType.Get(AttributeTypeNo).AttributeTypeName; }
        }

        public int MajorClassNo
        {
            get
            {
                // Derived lazily: on first read the value is copied from the minor class's
                // ParentClassNo, or 0 when there is no minor class. LoadProperty stores it without
                // the change handling that SetProperty goes through.
                if (!FieldManager.FieldExists(MajorClassNoProperty))
                {
                    int? parentClassNo = MinorClassDefObject == null ? 0 : MinorClassDefObject.ParentClassNo;
                    LoadProperty(MajorClassNoProperty, parentClassNo);
                }
                // Later reads return the stored value, even if AttributeClassNo has changed since,
                // until the setter replaces it.
                return GetProperty(MajorClassNoProperty);
            }
            set
            {
                // The comparison reads the getter, so the lazy load runs first. Setting the value
                // that was derived leaves the minor class alone.
                if (value != MajorClassNo)
                {
                    SetProperty(MajorClassNoProperty, value);
                    // A minor class belongs to one major class, so choosing another major clears
                    // the minor selection. The NonZeroForeignKeyValue rule on AttributeClassNo
                    // then fails until a new minor class is picked.
                    AttributeClassNo = 0;
                }
            }
        }

        [Browsable(false)]
        public ClassDef MajorClassDefObject { get { return GetDependencyProperty<ClassDef, int>(MajorClassDefObjectProperty, MajorClassNo); } }

        private void OnClassNoChanged()
        {
        }

        /// <summary>
        /// Determine whether can use ID Generation.
        /// </summary>
        public bool CanUseIDGeneration()
        {
            // If global option is set to manual numbering, or the ClassID is using Sequence ID,
            // we cannot use ID Generation.
            // Otherwise, we can.
            if (CommonItemMgr.GetSequenceOption() == 1 ||
               (MajorClassDefObject == null || MajorClassDefObject.UseSeqID.GetValueOrDefault() == true ||
                MinorClassDefObject == null || MinorClassDefObject.UseSeqID.GetValueOrDefault() == true))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Determine whether this attribute can specify length for descriptor 1 or not
        /// </summary>
        public bool CanSpecifyValue1Length()
        {
            // Reads the field directly. A null generation type compares unequal to both 1 and 4,
            // so it returns false.
            if (this._valueDesc1GenType == 1 || this._valueDesc1GenType == 4)
                return true;

            return false;
        }

        /// <summary>
        /// Determine whether this attribute can specify length for descriptor 2 or not
        /// </summary>
        public bool CanSpecifyValue2Length()
        {
            // Same test as CanSpecifyValue1Length, applied to the descriptor 2 generation type;
            // null also gives false.
            if (this._valueDesc2GenType == 1 || this._valueDesc2GenType == 4)
                return true;

            return false;
        }


        public bool IsFlagSet(GenerateFlags nFlags, GenerateFlags fFlags)
        {
            // True when the two flag sets share any bit. For example, fNew|fCommit (6) against
            // fCommit (4) gives 4, so true, while fRegenerate (1) against fNew (2) gives 0, so
            // false.
            return (nFlags & fFlags) != 0;
        }

        #endregion

        public string FromValue { get { return GetProperty(FromValueProperty); } set { SetProperty(FromValueProperty, value); } }
        public string ToValue { get { return GetProperty(ToValueProperty); } set { SetProperty(ToValueProperty, value); } }

        #region get attribute definition for search criteria

        public static void SetSearchFilter(System.Collections.IEnumerable list, out SQLFilterBuilder strSQL,
            string lpszTableName, bool bExactMatch, bool bIgnoreNonUnique)
        {
            // The out parameter is always given a fresh builder, so a list with no usable criteria
            // yields an empty filter and not null.
            strSQL = new SQLFilterBuilder();
            // nCols counts only the criteria that were emitted. It decides where " AND " goes and
            // numbers each subquery alias AV1, AV2 and so on, so the EXISTS clauses never share an
            // alias.
            int nCols = 0;

            foreach (IAttributeValue attr in list)
            {
                // Entries with an empty FromValue are skipped whether or not they have a ToValue,
                // so a range needs a lower bound to be used.
                if (!string.IsNullOrEmpty(attr.FromValue))
                {
                    if (bIgnoreNonUnique)
                    {
                        // When bIgnoreNonUnique is set, attributes flagged NonUnique add no clause
                        // and do not advance nCols. A null flag counts as not non-unique.
                        if (attr.NonUnique.GetValueOrDefault(false) == true)
                            continue;
                    }

                    nCols++;
                    if (nCols > 1)
                    {
                        // Clauses are joined with AND, so a row must match every supplied
                        // attribute. For two criteria on table CI the text reads "EXISTS
                        // (...AV1...) AND EXISTS (...AV2...)".
                        strSQL.Append(" AND ");
                    }
                    if (string.IsNullOrEmpty(attr.ToValue))
                    {
                        // In the interpolated string, {{0}} becomes a literal {0}, which
                        // AppendFormat then fills with AttributeDefNo. The clause ends with
                        // "AV1.CVALUE " so that an operator can follow. lpszTableName is inserted
                        // as written to correlate on the outer table's CINO.
                        strSQL.AppendFormat(
        $"EXISTS (SELECT * FROM ATTRIBUTEVALUE AV{nCols} WHERE AV{nCols}.ATTRIBUTEDEFNO = {{0}} AND AV{nCols}.ATTRIBUTECINO = {lpszTableName}.CINO AND AV{nCols}.CVALUE ",
                            attr.AttributeDefNo);
                    }
                    else
                    {
                        // With a ToValue the clause ends after "AND ", because the range part
                        // below repeats the AVn.CVALUE column inside its own parentheses.
                        strSQL.AppendFormat(
        $"EXISTS (SELECT * FROM ATTRIBUTEVALUE AV{nCols} WHERE AV{nCols}.ATTRIBUTEDEFNO = {{0}} AND AV{nCols}.ATTRIBUTECINO = {lpszTableName}.CINO AND ",
                            attr.AttributeDefNo);
                    }

                    if (bExactMatch)
                    {
                        if (string.IsNullOrEmpty(attr.ToValue))
                        {
                            // An exact match with a single value appends "={0}" right after
                            // "CVALUE ", and the builder formats FromValue into it.
                            strSQL.AppendFormat("={0}", attr.FromValue);
                        }
                        else
                        {
                            // A range is inclusive at both ends and is built the same way in the
                            // exact and inexact branches, so bExactMatch only affects single
                            // values.
                            strSQL.AppendFormat(
        $"(AV{nCols}.CVALUE BETWEEN {{0}} AND {{1}})",
                                attr.FromValue, attr.ToValue);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(attr.ToValue))
                        {
                            // An inexact single value becomes a prefix match: FromValue "AB" is
                            // passed as "AB%", giving LIKE on values that start with AB.
                            strSQL.AppendFormat("LIKE {0}", attr.FromValue + "%");
                        }
                        else
                        {
                            strSQL.AppendFormat(
        $"(AV{nCols}.CVALUE BETWEEN {{0}} AND {{1}})",
                                attr.FromValue, attr.ToValue);
                        }
                    }
                    // Closes the parenthesis opened by "EXISTS (" for this attribute, so each
                    // criterion forms one complete subquery.
                    strSQL.Append(')');
                }
            }
        }

        #endregion

        private static void AddClassReferentialIntegrityRules()
        {
            // Rows in AttributeValue refer to this definition through AttributeDefNo and are
            // registered with IntegrityRule.CASCADE.
            WORMapperBusinessBase<AttributeDef>.IMPLEMENT_RELATEDTABLEEX(
        "AttributeValue", "AttributeDefNo", IntegrityRule.CASCADE);

            // Rows in AttributeValueList refer to it through AVLAttributeDefNo and use
            // IntegrityRule.CASCADEQUERY, a different rule from the AttributeValue link.
            WORMapperBusinessBase<AttributeDef>.IMPLEMENT_RELATEDTABLEEX(
        "AttributeValueList", "AVLAttributeDefNo", IntegrityRule.CASCADEQUERY);
        }

        protected override void AddReferentialIntegrityRules()
        {
            // The override only forwards to the static helper, so the base class finds the rules
            // through its usual hook.
            AddClassReferentialIntegrityRules();
        }

        protected override void AddBusinessRules()
        {
            // The base rules are added first, and the two rules below add to them.
            base.AddBusinessRules();
            // A minor class number of 0 fails this rule and the message shows "Minor Class". The
            // MajorClassNo setter and a new object both leave it at 0 until a class is chosen.
            ValidationRules.AddRule(CustomRules.NonZeroForeignKeyValue, new RuleArgs("AttributeClassNo", "Minor Class"));
            // AttributeTypeNo is nullable in storage, but this rule requires a value.
            // DataPortal_Create sets 0 for new objects.
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<byte>, "AttributeTypeNo");
        }
        #region IPrimaryDescription Members

        string IPrimaryDescription.PrimaryDescription
        {
            // The attribute name doubles as the primary description wherever IPrimaryDescription
            // is used.
            get { return AttributeName; }
        }

        #endregion
        #region Database Properties

        [DataObjectField(true, true)]
        [ReadOnly(true)]
        [DisplayColumn("No.", 6)]
        public int AttributeDefNo
        {
            get { return _attributeDefNo; }
            // Only code inside the assembly can assign the key. The setter raises notifications
            // only when the value really changes, and it passes the old value and the mapped field
            // name to OnPropertyChanging. Every property below follows the same pattern.
            internal set
            {
                if (_attributeDefNo != value)
                {
                    OnPropertyChanging("AttributeDefNo", _attributeDefNo, "_attributeDefNo");
                    _attributeDefNo = value;
                    OnPropertyChanged("AttributeDefNo");
                }
            }
        }
        public int AttributeClassNo
        {
            get { return _attributeClassNo; }
            // This setter is public, and MajorClassNo also writes to it when the major class
            // changes. The dependency property keyed on this number resolves the minor ClassDef.
            set
            {
                if (_attributeClassNo != value)
                {
                    OnPropertyChanging("AttributeClassNo", _attributeClassNo, "_attributeClassNo");
                    _attributeClassNo = value;
                    OnPropertyChanged("AttributeClassNo");

                    OnClassNoChanged();
                }
            }
        }
        [DisplayColumn("Name", 0)]
        public string AttributeName
        {
            get { return _attributeName; }
            set
            {
                if (_attributeName != value)
                {
                    OnPropertyChanging("AttributeName", _attributeName, "_attributeName");
                    _attributeName = value;
                    OnPropertyChanged("AttributeName");
                }
            }
        }
        [DisplayColumn("Type", 1)]
        public byte? AttributeTypeNo
        {
            get { return _attributeTypeNo; }
            set
            {
                if (_attributeTypeNo != value)
                {
                    OnPropertyChanging("AttributeTypeNo", _attributeTypeNo, "_attributeTypeNo");
                    _attributeTypeNo = value;
                    OnPropertyChanged("AttributeTypeNo");
                }
            }
        }
        [DisplayColumn("ID Code", 2)]
        public string AttributeIDCode
        {
            get { return _attributeIDCode; }
            set
            {
                if (_attributeIDCode != value)
                {
                    OnPropertyChanging("AttributeIDCode", _attributeIDCode, "_attributeIDCode");
                    _attributeIDCode = value;
                    OnPropertyChanged("AttributeIDCode");
                }
            }
        }
        [DisplayColumn("Seq.", 3)]
        public byte? AttributeSequence
        {
            get { return _attributeSequence; }
            // Written directly by callers, by OnNewParent for a new child and by
            // ISequence.Sequence when items are moved.
            set
            {
                if (_attributeSequence != value)
                {
                    OnPropertyChanging("AttributeSequence", _attributeSequence, "_attributeSequence");
                    _attributeSequence = value;
                    OnPropertyChanged("AttributeSequence");
                }
            }
        }
        [DisplayColumn("Desc 1 Code", 4)]
        public string AttributeDesc1Code
        {
            get { return _attributeDesc1Code; }
            set
            {
                if (_attributeDesc1Code != value)
                {
                    OnPropertyChanging("AttributeDesc1Code", _attributeDesc1Code, "_attributeDesc1Code");
                    _attributeDesc1Code = value;
                    OnPropertyChanged("AttributeDesc1Code");
                }
            }
        }
        [DisplayColumn("Desc 2 Code", 5)]
        public string AttributeDesc2Code
        {
            get { return _attributeDesc2Code; }
            set
            {
                if (_attributeDesc2Code != value)
                {
                    OnPropertyChanging("AttributeDesc2Code", _attributeDesc2Code, "_attributeDesc2Code");
                    _attributeDesc2Code = value;
                    OnPropertyChanged("AttributeDesc2Code");
                }
            }
        }
        public byte? ValueIDGenType
        {
            get { return _valueIDGenType; }
            set
            {
                if (_valueIDGenType != value)
                {
                    OnPropertyChanging("ValueIDGenType", _valueIDGenType, "_valueIDGenType");
                    _valueIDGenType = value;
                    OnPropertyChanged("ValueIDGenType");
                }
            }
        }
        public byte? ValueIDLen
        {
            get { return _valueIDLen; }
            set
            {
                if (_valueIDLen != value)
                {
                    OnPropertyChanging("ValueIDLen", _valueIDLen, "_valueIDLen");
                    _valueIDLen = value;
                    OnPropertyChanged("ValueIDLen");
                }
            }
        }
        public byte? ValueDesc1GenType
        {
            get { return _valueDesc1GenType; }
            set
            {
                if (_valueDesc1GenType != value)
                {
                    OnPropertyChanging("ValueDesc1GenType", _valueDesc1GenType, "_valueDesc1GenType");
                    _valueDesc1GenType = value;
                    OnPropertyChanged("ValueDesc1GenType");
                }
            }
        }
        public byte? ValueDesc1Len
        {
            get { return _valueDesc1Len; }
            set
            {
                if (_valueDesc1Len != value)
                {
                    OnPropertyChanging("ValueDesc1Len", _valueDesc1Len, "_valueDesc1Len");
                    _valueDesc1Len = value;
                    OnPropertyChanged("ValueDesc1Len");
                }
            }
        }
        public byte? ValueDesc2GenType
        {
            get { return _valueDesc2GenType; }
            set
            {
                if (_valueDesc2GenType != value)
                {
                    OnPropertyChanging("ValueDesc2GenType", _valueDesc2GenType, "_valueDesc2GenType");
                    _valueDesc2GenType = value;
                    OnPropertyChanged("ValueDesc2GenType");
                }
            }
        }
        public byte? ValueDesc2Len
        {
            get { return _valueDesc2Len; }
            set
            {
                if (_valueDesc2Len != value)
                {
                    OnPropertyChanging("ValueDesc2Len", _valueDesc2Len, "_valueDesc2Len");
                    _valueDesc2Len = value;
                    OnPropertyChanged("ValueDesc2Len");
                }
            }
        }
        [DisplayColumn("Comments", -1)]
        public string AttributeComments
        {
            get { return _attributeComments; }
            set
            {
                if (_attributeComments != value)
                {
                    OnPropertyChanging("AttributeComments", _attributeComments, "_attributeComments");
                    _attributeComments = value;
                    OnPropertyChanged("AttributeComments");
                }
            }
        }
        [DisplayColumn("Definition", -1)]
        public string AttributeDefinition
        {
            get { return _attributeDefinition; }
            set
            {
                if (_attributeDefinition != value)
                {
                    OnPropertyChanging("AttributeDefinition", _attributeDefinition, "_attributeDefinition");
                    _attributeDefinition = value;
                    OnPropertyChanged("AttributeDefinition");
                }
            }
        }
        public bool? ValueOptional
        {
            get { return _valueOptional; }
            set
            {
                if (_valueOptional != value)
                {
                    OnPropertyChanging("ValueOptional", _valueOptional, "_valueOptional");
                    _valueOptional = value;
                    OnPropertyChanged("ValueOptional");
                }
            }
        }
        public bool? UseValueList
        {
            get { return _useValueList; }
            set
            {
                if (_useValueList != value)
                {
                    OnPropertyChanging("UseValueList", _useValueList, "_useValueList");
                    _useValueList = value;
                    OnPropertyChanged("UseValueList");
                }
            }
        }
        public decimal? AttributeMinValue
        {
            get { return _attributeMinValue; }
            set
            {
                if (_attributeMinValue != value)
                {
                    OnPropertyChanging("AttributeMinValue", _attributeMinValue, "_attributeMinValue");
                    _attributeMinValue = value;
                    OnPropertyChanged("AttributeMinValue");
                }
            }
        }
        public decimal? AttributeMaxValue
        {
            get { return _attributeMaxValue; }
            set
            {
                if (_attributeMaxValue != value)
                {
                    OnPropertyChanging("AttributeMaxValue", _attributeMaxValue, "_attributeMaxValue");
                    _attributeMaxValue = value;
                    OnPropertyChanged("AttributeMaxValue");
                }
            }
        }
        public int? OvrAVLAttributeDefNo
        {
            get { return _ovrAVLAttributeDefNo; }
            set
            {
                if (_ovrAVLAttributeDefNo != value)
                {
                    OnPropertyChanging("OvrAVLAttributeDefNo", _ovrAVLAttributeDefNo, "_ovrAVLAttributeDefNo");
                    _ovrAVLAttributeDefNo = value;
                    OnPropertyChanged("OvrAVLAttributeDefNo");
                }
            }
        }
        [ReadOnly(true)]
        public DateTime? AttributedefAdddate
        {
            get { return _attributedefAdddate; }
            internal set
            {
                if (_attributedefAdddate != value)
                {
                    OnPropertyChanging("AttributedefAdddate", _attributedefAdddate, "_attributedefAdddate");
                    _attributedefAdddate = value;
                    // The field is passed by reference so the helper can change the stored value
                    // in place before the change notification. The equality check above runs on
                    // the incoming value before this step.
                    Utilities.StripMilliseconds(ref _attributedefAdddate);
                    OnPropertyChanged("AttributedefAdddate");
                }
            }
        }
        [ReadOnly(true)]
        public string AttributedefAdduid
        {
            get { return _attributedefAdduid; }
            internal set
            {
                if (_attributedefAdduid != value)
                {
                    OnPropertyChanging("AttributedefAdduid", _attributedefAdduid, "_attributedefAdduid");
                    _attributedefAdduid = value;
                    OnPropertyChanged("AttributedefAdduid");
                }
            }
        }
        [ReadOnly(true)]
        public DateTime? AttributedefUpdatedate
        {
            get { return _attributedefUpdatedate; }
            internal set
            {
                if (_attributedefUpdatedate != value)
                {
                    OnPropertyChanging("AttributedefUpdatedate", _attributedefUpdatedate,
                        "_attributedefUpdatedate");
                    _attributedefUpdatedate = value;
                    // Same in-place treatment as the add date. The mapper's indexer writes the
                    // field directly and skips this call.
                    Utilities.StripMilliseconds(ref _attributedefUpdatedate);
                    OnPropertyChanged("AttributedefUpdatedate");
                }
            }
        }
        [ReadOnly(true)]
        public string AttributedefUpdateuid
        {
            get { return _attributedefUpdateuid; }
            internal set
            {
                if (_attributedefUpdateuid != value)
                {
                    OnPropertyChanging("AttributedefUpdateuid", _attributedefUpdateuid,
                        "_attributedefUpdateuid");
                    _attributedefUpdateuid = value;
                    OnPropertyChanged("AttributedefUpdateuid");
                }
            }
        }
        public bool? NonUnique
        {
            get { return _nonUnique; }
            set
            {
                if (_nonUnique != value)
                {
                    OnPropertyChanging("NonUnique", _nonUnique, "_nonUnique");
                    _nonUnique = value;
                    OnPropertyChanged("NonUnique");
                }
            }
        }
        #endregion
        #region IObjectHelper Members


        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                // Reads the fields by mapped name, bypassing the properties, so reads here never
                // raise notifications or run rules. An unknown name throws, which shows up a
                // mapping entry with no case here.
                switch (memberName)
                {
                    case "_attributeDefNo": return _attributeDefNo;
                    case "_attributeClassNo": return _attributeClassNo;
                    case "_attributeName": return _attributeName;
                    case "_attributeTypeNo": return _attributeTypeNo;
                    case "_attributeIDCode": return _attributeIDCode;
                    case "_attributeSequence": return _attributeSequence;
                    case "_attributeDesc1Code": return _attributeDesc1Code;
                    case "_attributeDesc2Code": return _attributeDesc2Code;
                    case "_valueIDGenType": return _valueIDGenType;
                    case "_valueIDLen": return _valueIDLen;
                    case "_valueDesc1GenType": return _valueDesc1GenType;
                    case "_valueDesc1Len": return _valueDesc1Len;
                    case "_valueDesc2GenType": return _valueDesc2GenType;
                    case "_valueDesc2Len": return _valueDesc2Len;
                    case "_attributeComments": return _attributeComments;
                    case "_attributeDefinition": return _attributeDefinition;
                    case "_valueOptional": return _valueOptional;
                    case "_useValueList": return _useValueList;
                    case "_attributeMinValue": return _attributeMinValue;
                    case "_attributeMaxValue": return _attributeMaxValue;
                    case "_ovrAVLAttributeDefNo": return _ovrAVLAttributeDefNo;
                    case "_attributedefAdddate": return _attributedefAdddate;
                    case "_attributedefAdduid": return _attributedefAdduid;
                    case "_attributedefUpdatedate": return _attributedefUpdatedate;
                    case "_attributedefUpdateuid": return _attributedefUpdateuid;
                    case "_nonUnique": return _nonUnique;
                    default:
                        throw new System.Exception(
                String.Format(
                    "Mapping: IObjectHelper Get is missing member case {0}",
                    memberName));
                }
            }
            set
            {
                // Outside loading, a null does reach the switch. The nullable and string fields
                // then become null, but the (int) casts on _attributeDefNo and _attributeClassNo
                // throw when unboxing null.
                if (value == null && IsLoading)
                {
                    // if the value is null, we need check whether we are loading data or not.
                    // if we are loading data, then DB does not have value, no need to set property, just leave default C# value
                    // if we are not loading data, it means user is in cleaning value. we allow user clean values.
                    return;
                }

                // Writes go straight to the fields, with no change notification, dirty tracking or
                // millisecond stripping. Each cast must match the field's declared type exactly,
                // because a boxed value of another numeric type fails to unbox.
                switch (memberName)
                {
                    case "_attributeDefNo": _attributeDefNo = (int)value; break;
                    case "_attributeClassNo": _attributeClassNo = (int)value; break;
                    case "_attributeName": _attributeName = (string)value; break;
                    case "_attributeTypeNo": _attributeTypeNo = (byte?)value; break;
                    case "_attributeIDCode": _attributeIDCode = (string)value; break;
                    case "_attributeSequence": _attributeSequence = (byte?)value; break;
                    case "_attributeDesc1Code": _attributeDesc1Code = (string)value; break;
                    case "_attributeDesc2Code": _attributeDesc2Code = (string)value; break;
                    case "_valueIDGenType": _valueIDGenType = (byte?)value; break;
                    case "_valueIDLen": _valueIDLen = (byte?)value; break;
                    case "_valueDesc1GenType": _valueDesc1GenType = (byte?)value; break;
                    case "_valueDesc1Len": _valueDesc1Len = (byte?)value; break;
                    case "_valueDesc2GenType": _valueDesc2GenType = (byte?)value; break;
                    case "_valueDesc2Len": _valueDesc2Len = (byte?)value; break;
                    case "_attributeComments": _attributeComments = (string)value; break;
                    case "_attributeDefinition": _attributeDefinition = (string)value; break;
                    case "_valueOptional": _valueOptional = (bool?)value; break;
                    case "_useValueList": _useValueList = (bool?)value; break;
                    case "_attributeMinValue": _attributeMinValue = (decimal?)value; break;
                    case "_attributeMaxValue": _attributeMaxValue = (decimal?)value; break;
                    case "_ovrAVLAttributeDefNo": _ovrAVLAttributeDefNo = (int?)value; break;
                    case "_attributedefAdddate": _attributedefAdddate = (DateTime?)value; break;
                    case "_attributedefAdduid": _attributedefAdduid = (string)value; break;
                    case "_attributedefUpdatedate": _attributedefUpdatedate = (DateTime?)value; break;
                    case "_attributedefUpdateuid": _attributedefUpdateuid = (string)value; break;
                    case "_nonUnique": _nonUnique = (bool?)value; break;
                    default:
                        throw new System.Exception(
                String.Format(
                    "Mapping: IObjectHelper Set is missing member case {0}",
                    memberName));
                }
            }
        }

        #endregion

        [Browsable(false)]
        public Csla.WORMapper.WORMapperBusinessListBase<AttributeValueList> AttributeValueListList
        {
            get
            {
                // Gets the related list through the registered property and GetRelatedChildList.
                // Browsable(false) keeps it out of property grids.
                return GetRelatedChildList<AttributeValueList>(AttributeValueListListProperty);
            }
        }
        [ReadOnly(true)]
        [Browsable(false)]
        public Csla.WORMapper.WORMapperBusinessListBase<TableAuditHistory> AuditHistory
        {
            get
            {
                // Gets the audit rows for this definition in the same way. The property is
                // read-only and hidden from browsing.
                return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty);
            }
        }

        // Comparison Function
        public int CompareTo(AttributeDef other)
        {
            // Orders by primary key only, so two unsaved objects with key 0 compare as equal. The
            // fields of other are read directly, so other must not be null.
            if (this._attributeDefNo == other._attributeDefNo)
            {
                return 0;
            }
            else if (this._attributeDefNo > other._attributeDefNo)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// The members are separate bits, 1, 2 and 4, so they can be combined with | and tested
        /// with IsFlagSet, even though the enum has no Flags attribute.
        /// </summary>
        public enum GenerateFlags
        {
            fRegenerate = 0x1,
            fNew = 0x2,
            fCommit = 0x4
        }
    }
}
