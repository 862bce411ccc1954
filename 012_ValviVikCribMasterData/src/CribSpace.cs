using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A storage space of a crib that holds bins.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class CribSpace : PersistBase<CribSpace>, Wilson.ORMapper.IObjectHelper, IComparable<CribSpace>
    {
        #region fields
        private int _cribSpaceNo;
        private short? _crib;
        private string _cribSpaceDescription;
        private string _cribBinPrefix;
        private string _boxSize;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        [DisplayColumn("Crib Space No.", -1)]
        public int CribSpaceNo
        {
            get { return _cribSpaceNo; }
            set
            {
                if (!(_cribSpaceNo == value))
                {
                    OnPropertyChanging("CribSpaceNo", _cribSpaceNo, "_cribSpaceNo");
                    _cribSpaceNo = value;
                    OnPropertyChanged("CribSpaceNo");
                }
            }
        }

        [DisplayColumn("Crib", -1)]
        public short? Crib
        {
            get { return _crib; }
            set
            {
                if (!(System.Object.Equals(_crib, value)))
                {
                    OnPropertyChanging("Crib", _crib, "_crib");
                    _crib = value;
                    OnPropertyChanged("Crib");
                }
            }
        }

        [DisplayColumn("Description", 1)]
        public string CribSpaceDescription
        {
            get { return _cribSpaceDescription; }
            set
            {
                if (!(_cribSpaceDescription == value))
                {
                    OnPropertyChanging("CribSpaceDescription", _cribSpaceDescription, "_cribSpaceDescription");
                    _cribSpaceDescription = value;
                    OnPropertyChanged("CribSpaceDescription");
                }
            }
        }

        /// <summary>The bin prefix this space belongs to (the bins named prefix-...).</summary>
        [DisplayColumn("Crib-Bin Prefix", 0)]
        public string BinPrefix
        {
            get { return _cribBinPrefix; }
            set
            {
                if (!(_cribBinPrefix == value))
                {
                    OnPropertyChanging("BinPrefix", _cribBinPrefix, "_cribBinPrefix");
                    _cribBinPrefix = value;
                    OnPropertyChanged("BinPrefix");
                }
            }
        }

        /// <summary>The bin prefix, under the name the screens read it by.</summary>
        public string CribBinPrefix
        {
            get { return _cribBinPrefix; }
        }

        [DisplayColumn("Box Size", 2)]
        public string BoxSize
        {
            get { return _boxSize; }
            set
            {
                if (!(_boxSize == value))
                {
                    OnPropertyChanging("BoxSize", _boxSize, "_boxSize");
                    _boxSize = value;
                    OnPropertyChanged("BoxSize");
                }
            }
        }

        public int CribSpaceId { get { return CribSpaceNo; } }

        public string Description
        {
            get { return CribSpaceDescription; }
            set { CribSpaceDescription = value; }
        }

        #endregion

        protected CribSpace() { /* require use of factory methods */ }

        /// <summary>
        /// A bin added under the space belongs to the space's crib and to the space.
        /// </summary>
        public void InitializeNewBin(STATION bin)
        {
            if (Crib.HasValue)
                bin.Crib = Crib.Value;
            bin.CribSpaceId = CribSpaceNo;
        }

        public override object GetPrimaryKeyValue()
        {
            return _cribSpaceNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_cribSpaceNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_cribSpaceNo": return _cribSpaceNo;
                    case "_crib": return _crib;
                    case "_cribSpaceDescription": return _cribSpaceDescription;
                    case "_cribBinPrefix": return _cribBinPrefix;
                    case "_boxSize": return _boxSize;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_cribSpaceNo": _cribSpaceNo = (int)value; break;
                    case "_crib": _crib = (short?)value; break;
                    case "_cribSpaceDescription": _cribSpaceDescription = (string)value; break;
                    case "_cribBinPrefix": _cribBinPrefix = (string)value; break;
                    case "_boxSize": _boxSize = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(CribSpace other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_cribSpaceNo, other._cribSpaceNo);
        }
    }
}
