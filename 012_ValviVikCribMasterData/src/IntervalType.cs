using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// How a maintenance schedule repeats (table INTERVALTYPE).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class IntervalType : PersistBase<IntervalType>, INameValueBase<byte, string>, Wilson.ORMapper.IObjectHelper, IComparable<IntervalType>
    {
        #region fields
        private byte _intervalTypeNo;
        private string _intervalTypeDescription;
        #endregion

        public Csla.NameValueListBase<byte, string>.NameValuePair ToNameValuePair()
        {
            return new Csla.NameValueListBase<byte, string>.NameValuePair(_intervalTypeNo, _intervalTypeDescription);
        }

        #region Public Properties
        [DataObjectField(true, false)]
        public byte IntervalTypeNo
        {
            get { return _intervalTypeNo; }
            set
            {
                if (!(_intervalTypeNo == value))
                {
                    OnPropertyChanging("IntervalTypeNo", _intervalTypeNo, "_intervalTypeNo");
                    _intervalTypeNo = value;
                    OnPropertyChanged("IntervalTypeNo");
                }
            }
        }

        public string IntervalTypeDescription
        {
            get { return _intervalTypeDescription; }
            set
            {
                if (!(_intervalTypeDescription == value))
                {
                    OnPropertyChanging("IntervalTypeDescription", _intervalTypeDescription, "_intervalTypeDescription");
                    _intervalTypeDescription = value;
                    OnPropertyChanged("IntervalTypeDescription");
                }
            }
        }

        #endregion

        protected IntervalType() { /* require use of factory methods */ }

        public const int RunOnce = 6;
        public const int RunUnitsElapsed = 5;
        public const int UntilManual = 7;

        public override object GetPrimaryKeyValue()
        {
            return _intervalTypeNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_intervalTypeNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_intervalTypeNo": return _intervalTypeNo;
                    case "_intervalTypeDescription": return _intervalTypeDescription;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_intervalTypeNo": _intervalTypeNo = (byte)value; break;
                    case "_intervalTypeDescription": _intervalTypeDescription = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(IntervalType other)
        {
            return System.Collections.Generic.Comparer<byte>.Default.Compare(_intervalTypeNo, other._intervalTypeNo);
        }
    }
}
