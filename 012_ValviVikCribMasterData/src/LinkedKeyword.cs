/*
 * Models one linked-keyword record as a persistable business object keyed by an integer number,
 * holding a keyword number and a name. The keyword number drives a dependency lookup that yields
 * the related Keyword, whose text is exposed read-only through KeywordValue. Each public setter
 * raises changing and changed notifications only when the value differs, passing the backing field
 * name that the IObjectHelper indexer and GetPrimaryKeyMember also use, so those strings must stay
 * in step. A DeferredDelete flag marks the record for removal without dropping it from its list,
 * and instances sort by their number.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Serialization;
using Wilson.ORMapper;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [System.ComponentModel.DataObject(true)]
    public class LinkedKeyword : PersistBase<LinkedKeyword>, IDeferredDelete, IObjectHelper, IComparable<LinkedKeyword>
    {
        #region Dependency Objects

        /// <summary>
        /// Registered once per type; the getter below supplies the current KeywordNo as the value
        /// to resolve, so the Keyword returned follows whatever KeywordNo holds at the moment of
        /// the call.
        /// </summary>
        private static DependencyPropertyInfo<Keyword, Int32> KeywordObjectProperty =
            (DependencyPropertyInfo<Keyword, Int32>)RegisterProperty(new DependencyPropertyInfo<Keyword, Int32>("KeywordValue", "KeywordNo"));

        [Browsable(false)]
        public Keyword KeywordObject
        {
            get
            {
                return GetDependencyProperty(LinkedKeyword.KeywordObjectProperty, KeywordNo);
            }
        }

        #endregion

        #region Dependency Values
        
        public String KeywordValue
        {
            get
            {
                // Returns an empty string rather than null when no Keyword resolves, e.g. for an
                // unset KeywordNo; KeywordObject is read twice, so a hit runs two lookups.
                if (KeywordObject != null)
                    return KeywordObject.KeywordValue;
                else
                    return String.Empty;
            }
        }
        #endregion
                
        #region Factory Methods

        #endregion

        #region Private Members
        /// <summary>
        /// Backing registration for DeferredDelete, stored through the managed property fields
        /// instead of a plain private field like the columns below.
        /// </summary>
        private static PropertyInfo<Boolean> DeferredDeleteProperty = RegisterProperty(new PropertyInfo<Boolean>("DeferredDelete"));
        private Int32 _linkedKeywordNo;
        private Int32 _keywordNo;
        private String _keyName;
        #endregion

        #region Deferred Delete

        public Boolean DeferredDelete
        {
            get { return GetProperty<Boolean>(DeferredDeleteProperty); }
            set { SetProperty<Boolean>(DeferredDeleteProperty, value); }
        }

        #endregion
        
        #region Relationship Rules

        protected override void AddReferentialIntegrityRules()
        {
            // Ties this record's KeywordNo column to the Keyword table under the SetNull rule.
            IMPLEMENT_RELATEDTABLEEX("Keyword", "KeywordNo", IntegrityRule.SetNull);
        }

        #endregion

        #region Properties
        [System.ComponentModel.DataObjectField(true, true)]
        [System.ComponentModel.ReadOnly(true)]
        [DisplayColumn("No", 2)]
        public Int32 LinkedKeywordNo
        {
            get
            {
                return _linkedKeywordNo;
            }
            internal set
            {
                // Skipping equal values keeps notifications from firing on no-op assignments; the
                // last argument names the backing field as the mapping indexer knows it.
                if (_linkedKeywordNo != value)
                {
                    OnPropertyChanging("LinkedKeywordNo", _linkedKeywordNo, "_linkedKeywordNo");
                    _linkedKeywordNo = value;
                    OnPropertyChanged("LinkedKeywordNo");
                }
            }
        }
        [DisplayColumn("Keyword No", 0)]
        public Int32 KeywordNo
        {
            get
            {
                return _keywordNo;
            }
            set
            {
                if (_keywordNo != value)
                {
                    OnPropertyChanging("KeywordNo", _keywordNo, "_keywordNo");
                    _keywordNo = value;
                    OnPropertyChanged("KeywordNo");
                }
            }
        }
        [DisplayColumn("Name", 1)]
        public String KeyName
        {
            get
            {
                return _keyName;
            }
            set
            {
                if (_keyName != value)
                {
                    OnPropertyChanging("KeyName", _keyName, "_keyName");
                    _keyName = value;
                    OnPropertyChanged("KeyName");
                }
            }
        }
        #endregion

        #region Maintenance

        /// <summary>
        /// Parameterless and protected, for creation through the base class and the mapper rather
        /// than by outside callers.
        /// </summary>
        protected LinkedKeyword()
        {
        }

        public LinkedKeyword(Boolean startTracking)
            : base(startTracking)
        {
        }

        /// <summary>
        /// The key is the integer number, boxed as object; GetPrimaryKeyMember must name the same
        /// field.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _linkedKeywordNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_linkedKeywordNo";
        }


        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// String-keyed access to the raw backing fields, bypassing the setters and their
        /// notifications; any name not listed throws, so a new mapped field needs a case in both
        /// accessors.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    
                    case "_linkedKeywordNo":
                        return _linkedKeywordNo;
                    
                    case "_keywordNo":
                        return _keywordNo;
                    
                    case "_keyName":
                        return _keyName;
                    
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));

                }
            }
            set
            {
			
                // If value is null, and we are being loaded the most likely cause
                //      is C#/VB nullable to non-nullable.  In this case, ignore
                //      the value and let the C#/VB handle the default.
                if (value == null && IsLoading) return;
                // Outside loading, a null for either Int32 field fails the unboxing cast with a
                // NullReferenceException, while a null for _keyName is simply stored.
                switch (memberName)
                {
                    
                    case "_linkedKeywordNo":
                        _linkedKeywordNo = (Int32) value;
                        break;
                    
                    case "_keywordNo":
                        _keywordNo = (Int32) value;
                        break;
                    
                    case "_keyName":
                        _keyName = (String) value;
                        break;
                    
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        
        #endregion

        #region IComparable<LinkedKeyword> Members

        /// <summary>
        /// Orders by LinkedKeywordNo alone, e.g. 5 against 9 gives -1 and 9 against 5 gives 1;
        /// other must be non-null because its field is read directly.
        /// </summary>
        public int CompareTo(LinkedKeyword other)
        {
            if (_linkedKeywordNo == other._linkedKeywordNo)
                return 0;
            else if (_linkedKeywordNo > other._linkedKeywordNo)
                return 1;
            else
                return -1;
        }

        #endregion
    }
}
