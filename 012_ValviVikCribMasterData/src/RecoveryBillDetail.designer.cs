using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// One line of a recovery bill: a quantity of a consigned bin's item (from a transaction, or entered by hand) and its price.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class RecoveryBillDetail : PersistBase<RecoveryBillDetail>, Wilson.ORMapper.IObjectHelper, IComparable<RecoveryBillDetail>
    {
        #region fields
        private int _recBillDetailNo;
        private int? _recoveryBillNo;
        private int? _recBillTransNo;
        private string _recBillItemNumber;
        private string _recBillCribBin;
        private int? _recoveryQuantity;
        private decimal? _recBillPrice;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        [DisplayColumn("ID", -1)]
        public int RecBillDetailNo
        {
            get { return _recBillDetailNo; }
            set
            {
                if (!(_recBillDetailNo == value))
                {
                    OnPropertyChanging("RecBillDetailNo", _recBillDetailNo, "_recBillDetailNo");
                    _recBillDetailNo = value;
                    OnPropertyChanged("RecBillDetailNo");
                }
            }
        }

        [DisplayColumn("Recovery Bill No.", -1)]
        public int? RecoveryBillNo
        {
            get { return _recoveryBillNo; }
            set
            {
                if (!(System.Object.Equals(_recoveryBillNo, value)))
                {
                    OnPropertyChanging("RecoveryBillNo", _recoveryBillNo, "_recoveryBillNo");
                    _recoveryBillNo = value;
                    OnPropertyChanged("RecoveryBillNo");
                }
            }
        }

        [DisplayColumn("Trans No.", 4)]
        public int? RecBillTransNo
        {
            get { return _recBillTransNo; }
            set
            {
                if (!(System.Object.Equals(_recBillTransNo, value)))
                {
                    OnPropertyChanging("RecBillTransNo", _recBillTransNo, "_recBillTransNo");
                    _recBillTransNo = value;
                    OnPropertyChanged("RecBillTransNo");
                }
            }
        }

        [DisplayColumn("Item", 0)]
        public string RecBillItemNumber
        {
            get { return _recBillItemNumber; }
            set
            {
                if (!(_recBillItemNumber == value))
                {
                    OnPropertyChanging("RecBillItemNumber", _recBillItemNumber, "_recBillItemNumber");
                    _recBillItemNumber = value;
                    OnPropertyChanged("RecBillItemNumber");
                }
            }
        }

        [DisplayColumn("Crib-Bin", 1)]
        public string RecBillCribBin
        {
            get { return _recBillCribBin; }
            set
            {
                if (!(_recBillCribBin == value))
                {
                    OnPropertyChanging("RecBillCribBin", _recBillCribBin, "_recBillCribBin");
                    _recBillCribBin = value;
                    OnPropertyChanged("RecBillCribBin");
                }
            }
        }

        [DisplayColumn("Qty", 2)]
        public int? RecoveryQuantity
        {
            get { return _recoveryQuantity; }
            set
            {
                if (!(System.Object.Equals(_recoveryQuantity, value)))
                {
                    OnPropertyChanging("RecoveryQuantity", _recoveryQuantity, "_recoveryQuantity");
                    _recoveryQuantity = value;
                    OnPropertyChanged("RecoveryQuantity");
                }
            }
        }

        [DisplayColumn("Price", 3)]
        public decimal? RecBillPrice
        {
            get { return _recBillPrice; }
            set
            {
                if (!(System.Object.Equals(_recBillPrice, value)))
                {
                    OnPropertyChanging("RecBillPrice", _recBillPrice, "_recBillPrice");
                    _recBillPrice = value;
                    OnPropertyChanged("RecBillPrice");
                }
            }
        }

        #endregion

        protected RecoveryBillDetail() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _recBillDetailNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_recBillDetailNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_recBillDetailNo": return _recBillDetailNo;
                    case "_recoveryBillNo": return _recoveryBillNo;
                    case "_recBillTransNo": return _recBillTransNo;
                    case "_recBillItemNumber": return _recBillItemNumber;
                    case "_recBillCribBin": return _recBillCribBin;
                    case "_recoveryQuantity": return _recoveryQuantity;
                    case "_recBillPrice": return _recBillPrice;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_recBillDetailNo": _recBillDetailNo = (int)value; break;
                    case "_recoveryBillNo": _recoveryBillNo = (int?)value; break;
                    case "_recBillTransNo": _recBillTransNo = (int?)value; break;
                    case "_recBillItemNumber": _recBillItemNumber = (string)value; break;
                    case "_recBillCribBin": _recBillCribBin = (string)value; break;
                    case "_recoveryQuantity": _recoveryQuantity = (int?)value; break;
                    case "_recBillPrice": _recBillPrice = (decimal?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(RecoveryBillDetail other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_recBillDetailNo, other._recBillDetailNo);
        }
    }
}
