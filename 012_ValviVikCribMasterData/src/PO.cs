using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A purchase order (table PO).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class PO : PersistBase<PO>, Wilson.ORMapper.IObjectHelper, IComparable<PO>
    {
        #region fields
        private int _pONumber;
        private string _vendorPO;
        private string _vendorNumber;
        private short? _pOStatusNo;
        private short? _type;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int PONumber
        {
            get { return _pONumber; }
            set
            {
                if (!(_pONumber == value))
                {
                    OnPropertyChanging("PONumber", _pONumber, "_pONumber");
                    _pONumber = value;
                    OnPropertyChanged("PONumber");
                }
            }
        }

        public string VendorPO
        {
            get { return _vendorPO; }
            set
            {
                if (!(_vendorPO == value))
                {
                    OnPropertyChanging("VendorPO", _vendorPO, "_vendorPO");
                    _vendorPO = value;
                    OnPropertyChanged("VendorPO");
                }
            }
        }

        public string VendorNumber
        {
            get { return _vendorNumber; }
            set
            {
                if (!(_vendorNumber == value))
                {
                    OnPropertyChanging("VendorNumber", _vendorNumber, "_vendorNumber");
                    _vendorNumber = value;
                    OnPropertyChanged("VendorNumber");
                }
            }
        }

        public short? POStatusNo
        {
            get { return _pOStatusNo; }
            set
            {
                if (!(System.Object.Equals(_pOStatusNo, value)))
                {
                    OnPropertyChanging("POStatusNo", _pOStatusNo, "_pOStatusNo");
                    _pOStatusNo = value;
                    OnPropertyChanged("POStatusNo");
                }
            }
        }

        public short? Type
        {
            get { return _type; }
            set
            {
                if (!(System.Object.Equals(_type, value)))
                {
                    OnPropertyChanging("Type", _type, "_type");
                    _type = value;
                    OnPropertyChanged("Type");
                }
            }
        }

        #endregion

        protected PO() { /* require use of factory methods */ }

        /// <summary>
        /// SQL condition on POSTATUSNO for the orders that are still on order (ordered or partly
        /// received).
        /// </summary>
        public static string GetOnOrderStatusList()
        {
            return string.Format("POSTATUSNO IN ({0},{1})", (int)POStatuses.Ordered, (int)POStatuses.Partial);
        }

        public override object GetPrimaryKeyValue()
        {
            return _pONumber;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_pONumber";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_pONumber": return _pONumber;
                    case "_vendorPO": return _vendorPO;
                    case "_vendorNumber": return _vendorNumber;
                    case "_pOStatusNo": return _pOStatusNo;
                    case "_type": return _type;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_pONumber": _pONumber = (int)value; break;
                    case "_vendorPO": _vendorPO = (string)value; break;
                    case "_vendorNumber": _vendorNumber = (string)value; break;
                    case "_pOStatusNo": _pOStatusNo = (short?)value; break;
                    case "_type": _type = (short?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(PO other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_pONumber, other._pONumber);
        }
    }
}
