/*
 * Maps one PO status row, a short number keyed to a description, onto an object. Other code edits
 * it through the properties, whose setters notify the base class only on a real change. The Wilson
 * mapper fills and reads the same two fields through the indexer, keyed by field name.
 * ToNameValuePair turns a row into an entry for Csla name/value lists, and CompareTo orders rows
 * numerically by status number.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// POStatus persistent class (table POStatus).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class POStatus : PersistBase<POStatus>, INameValueBase<short, string>, Wilson.ORMapper.IObjectHelper, IComparable<POStatus>
    {
        #region fields
        private short _pOStatusNo;
        private string _pOStatusDescription;
        #endregion

        /// <summary>
        /// The number becomes the key and the description the value; for example, status 2 becomes
        /// key 2 paired with its description.
        /// </summary>
        public Csla.NameValueListBase<short, string>.NameValuePair ToNameValuePair()
        {
            return new Csla.NameValueListBase<short, string>.NameValuePair(_pOStatusNo, _pOStatusDescription);
        }

        #region Public Properties
        /// <summary>
        /// Flags the number as both primary key and identity for designers.
        /// </summary>
        [DataObjectField(true, true)]
        public short POStatusNo
        {
            get { return _pOStatusNo; }
            set
            {
                // Setting the same number again raises nothing. The old value reaches
                // OnPropertyChanging before the assignment.
                if (!(_pOStatusNo == value))
                {
                    OnPropertyChanging("POStatusNo", _pOStatusNo, "_pOStatusNo");
                    _pOStatusNo = value;
                    OnPropertyChanged("POStatusNo");
                }
            }
        }

        public string POStatusDescription
        {
            get { return _pOStatusDescription; }
            set
            {
                if (!(_pOStatusDescription == value))
                {
                    OnPropertyChanging("POStatusDescription", _pOStatusDescription, "_pOStatusDescription");
                    _pOStatusDescription = value;
                    OnPropertyChanged("POStatusDescription");
                }
            }
        }

        #endregion

        protected POStatus() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _pOStatusNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            // This must equal the indexer case "_pOStatusNo", otherwise key lookups through the
            // indexer throw.
            return "_pOStatusNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_pOStatusNo": return _pOStatusNo;
                    case "_pOStatusDescription": return _pOStatusDescription;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // For the short field, this check matters: unboxing null to short throws
                // NullReferenceException, so a null column during loading leaves the number at its
                // prior value (0 on a fresh object). The cast also needs a boxed short exactly; a
                // boxed int throws InvalidCastException. These writes skip change notification.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_pOStatusNo": _pOStatusNo = (short)value; break;
                    case "_pOStatusDescription": _pOStatusDescription = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(POStatus other)
        {
            // Sorts by number, so statuses 3 and 7 compare as negative. A null other throws
            // NullReferenceException.
            return System.Collections.Generic.Comparer<short>.Default.Compare(_pOStatusNo, other._pOStatusNo);
        }
    }
}
