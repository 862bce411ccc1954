/*
 * Represents one transaction reason row, a string code with a description, as a persistable
 * business object. Field values move in and out through the IObjectHelper indexer, which is keyed
 * by the private field names. GetPrimaryKeyMember returns one of those same names for the key.
 * Public setters raise change notifications only when a value actually changes. A static cache,
 * created on first use, is shared by every instance. A referential rule links the code to
 * TransDetail rows with IntegrityRule.Reject.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using Wilson.ORMapper;
using Csla;
using System.Runtime.Serialization;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [DataObject(true)]
    [DataContract]
    public class TransReason
        : PersistBase<TransReason>, IPrimaryDescription, Wilson.ORMapper.IObjectHelper, IComparable<TransReason>
    {

        //****Cached Object****
        private static ObjectCache<TransReason, string> _reasonCodeCache;
        /// <summary>
        /// The cache is created on the first get and then reused by every caller. AutoLoad is set
        /// to true before the instance is first returned, so no caller receives it with AutoLoad
        /// off.
        /// </summary>
        public static ObjectCache<TransReason, string> ReasonCodeCache
        {
            get
            {
                if (_reasonCodeCache == null)
                {
                    _reasonCodeCache = new ObjectCache<TransReason, string>();
                    _reasonCodeCache.AutoLoad = true;
                }
                return _reasonCodeCache;
            }
        }

        /// <summary>
        /// Names the TransDetail table and its TransReasonCode column as related to this table,
        /// with IntegrityRule.Reject as the action.
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
            IMPLEMENT_RELATEDTABLEEX("TransDetail", "TransReasonCode", IntegrityRule.Reject);
        }

        /// <summary>
        /// Runs when the base asks for integrity rules. The work is in the static helper, so the
        /// rule list is defined in one place.
        /// </summary>
        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }

        private string _transReasonCode;

        private string _transReasonDescription;
        #region Business Methods

        #endregion

        #region Properties

        /// <summary>
        /// Hidden from property browsing. It supplies the description, not the code, as the text
        /// shown for this record.
        /// </summary>
        [Browsable(false)]
        public string PrimaryDescription
        {
            get { return this.TransReasonDescription; }
        }

        /// <summary>
        /// DataObjectField marks this as the key and not an identity, so the code is supplied
        /// rather than generated. The inequality check means that assigning the current value
        /// raises no OnPropertyChanging or OnPropertyChanged. OnPropertyChanging receives the old
        /// value and the backing field name, which is the same name the indexer uses.
        /// </summary>
        [DataMember]
        [DataObjectField(true, false)]
        [DisplayColumn("Code", 0)]
        public string TransReasonCode
        {
            get { return _transReasonCode; }
            set
            {
                if (_transReasonCode != value)
                {

                    OnPropertyChanging("TransReasonCode", _transReasonCode, "_transReasonCode");
                    _transReasonCode = value;
                    OnPropertyChanged("TransReasonCode");
                }
            }
        }
        [DataMember]
        [DisplayColumn("Description", 1)]
        public string TransReasonDescription
        {
            get { return _transReasonDescription; }
            set
            {
                if (_transReasonDescription != value)
                {

                    OnPropertyChanging("TransReasonDescription", _transReasonDescription, "_transReasonDescription");
                    _transReasonDescription = value;
                    OnPropertyChanged("TransReasonDescription");
                }
            }
        }
        #endregion

        #region Persistence

        /// <summary>
        /// Protected, so outside code cannot call new TransReason() and must create instances
        /// through the base class.
        /// </summary>
        protected TransReason()
        { /* Require use of factory methods */ }

        /// <summary>
        /// Returns a reference to the primary key value of this object.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            // Returns the field itself, so the result is null until a code has been set or loaded.
            return this._transReasonCode;
        }

        /// <summary>
        /// Returns the name of the primary key member of this object.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_transReasonCode";
        }


        #region PersistBase

        #region ORMapper

        /// <summary>
        /// The mapper reads and writes fields through this indexer by name. The name must match a
        /// case exactly, underscore included, and any other name throws in both get and set.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_transReasonCode":
                        return _transReasonCode;
                    case "_transReasonDescription":
                        return _transReasonDescription;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // loading an optional column 'value' may be null
                if (value == null && IsLoading)
                    return;
                // This is reached when the value is non-null or no load is in progress. While
                // loading, a null leaves the field unchanged, which is null on a new object.
                switch (memberName)
                {
                    case "_transReasonCode":
                        this._transReasonCode = (string)value;
                        break;
                    case "_transReasonDescription":
                        this._transReasonDescription = (string)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }


        #endregion

        #endregion
        #region ISortable Members

        /// <summary>
        /// Orders records by code with string.Compare, which is culture-sensitive and sorts null
        /// before any string. For example, "A" compared with "B" gives a negative result. other
        /// must not be null, because its field is read directly.
        /// </summary>
        public int CompareTo(TransReason other)
        {
            return string.Compare(this._transReasonCode, other._transReasonCode);
        }

        #endregion

        #endregion
    }
}
