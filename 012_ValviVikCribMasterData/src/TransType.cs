/*
 * Models a transaction type row that is read rather than edited: a string key, a description and
 * two optional short factors. Every property setter is internal, so outside this assembly values
 * arrive only by loading through the IObjectHelper indexer. That indexer maps the four private
 * field names to their fields. A record can be turned into a Csla name/value pair for lookup
 * lists, and records sort by key. A referential rule with IntegrityRule.Reject ties the type to
 * the Trans table.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using Wilson.ORMapper;
using Csla;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [DataObject(true)]
    public class TransType
        : PersistBase<TransType>, INameValueBase<string, string>, Wilson.ORMapper.IObjectHelper, IComparable<TransType>
    {
        private string _transTypeMember;
        private string _typeDescription;
        /// <summary>
        /// Nullable, so an unset factor stays null rather than 0, and a null column value skipped
        /// during load keeps it null.
        /// </summary>
        private short? _quantityFactor;
        private short? _binQuantityFactor;

        /// <summary>
        /// Registers the Trans table as related, with TypeDescription as the column rather than the
        /// key field, and IntegrityRule.Reject as the action.
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
            IMPLEMENT_RELATEDTABLEEX("Trans", "TypeDescription", IntegrityRule.Reject);
        }

        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }

        #region Business Methods


        /// <summary>
        /// The pair's key is _transTypeMember and its value is _typeDescription, both read straight
        /// from the fields. A record with no description gives a pair whose value is null.
        /// </summary>
        public NameValueListBase<string, string>.NameValuePair ToNameValuePair()
        {
            return new NameValueListBase<string, string>.NameValuePair(this._transTypeMember, this._typeDescription);
        }

        #endregion

        #region Properties
        /// <summary>
        /// DataObjectField marks this as the key and not an identity. ReadOnly(true) tells
        /// designers and grids not to edit it. The internal setter enforces the same rule for code
        /// outside the assembly.
        /// </summary>
        [DataObjectField(true, false)]
        [ReadOnly(true)]
        [DisplayColumn("Type", 0)]
        public string TransTypeMember
        {
            get { return _transTypeMember; }
            internal set
            {
                if (_transTypeMember != value)
                {

                    OnPropertyChanging("TransTypeMember", _transTypeMember, "_transTypeMember");
                    _transTypeMember = value;
                    OnPropertyChanged("TransTypeMember");
                }
            }
        }
        [ReadOnly(true)]
        [DisplayColumn("Description", 1)]
        public string TypeDescription
        {
            get { return _typeDescription; }
            internal set
            {
                if (_typeDescription != value)
                {

                    OnPropertyChanging("TypeDescription", _typeDescription, "_typeDescription");
                    _typeDescription = value;
                    OnPropertyChanged("TypeDescription");
                }
            }
        }
        /// <summary>
        /// The != check on short? treats null and a number as different. Setting 1 over null raises
        /// the notifications, while setting null over null raises none.
        /// </summary>
        [ReadOnly(true)]
        public short? QuantityFactor
        {
            get { return _quantityFactor; }
            internal set
            {
                if (_quantityFactor != value)
                {

                    OnPropertyChanging("QuantityFactor", _quantityFactor, "_quantityFactor");
                    _quantityFactor = value;
                    OnPropertyChanged("QuantityFactor");
                }
            }
        }
        [ReadOnly(true)]
        public short? BinQuantityFactor
        {
            get { return _binQuantityFactor; }
            internal set
            {
                if (_binQuantityFactor != value)
                {

                    OnPropertyChanging("BinQuantityFactor", _binQuantityFactor, "_binQuantityFactor");
                    _binQuantityFactor = value;
                    OnPropertyChanged("BinQuantityFactor");
                }
            }
        }
        #endregion

        #region Persistence

        /// <summary>
        /// Protected, so outside code cannot construct a TransType directly.
        /// </summary>
        protected TransType()
        {
        }


        /// <summary>
        /// Returns a reference to the primary key value of this object.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return this._transTypeMember;
        }

        /// <summary>
        /// Returns the name of the primary key member of this object.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_transTypeMember";
        }

        #region PersistBase

        #region ORMapper

        /// <summary>
        /// The four case names here must match the ones passed to OnPropertyChanging and returned
        /// by GetPrimaryKeyMember. Any other name throws in both get and set.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_transTypeMember":
                        return _transTypeMember;
                    case "_typeDescription":
                        return _typeDescription;
                    case "_quantityFactor":
                        return _quantityFactor;
                    case "_binQuantityFactor":
                        return _binQuantityFactor;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // loading an optional column 'value' may be null
                if (value == null && IsLoading)
                    return;
                switch (memberName)
                {
                    case "_transTypeMember":
                        this._transTypeMember = (string)value;
                        break;
                    case "_typeDescription":
                        this._typeDescription = (string)value;
                        break;
                    case "_quantityFactor":
                        // The (short?) cast accepts a boxed short. A boxed value of another
                        // numeric type, such as int, throws InvalidCastException.
                        this._quantityFactor = (short?)value;
                        break;
                    case "_binQuantityFactor":
                        this._binQuantityFactor = (short?)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders records by key string with culture-sensitive string.Compare, and a null key sorts
        /// first. other must not be null.
        /// </summary>
        public int CompareTo(TransType other)
        {
            return string.Compare(this._transTypeMember, other._transTypeMember);
        }
        #endregion
        #endregion
    }
}
