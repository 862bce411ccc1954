using System;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Reason code of a PO line that failed inspection (PODetailReasonCode table), keyed by the
    /// code.
    /// </summary>
    [Serializable]
    public class PODetailReasonCode
        : PersistBase<PODetailReasonCode>, Wilson.ORMapper.IObjectHelper, IComparable<PODetailReasonCode>
    {
        private string _reasonCode;
        private string _reasonDescription;

        protected PODetailReasonCode()
        { /* Require use of factory methods */ }

        [DisplayColumn("Reason Code", 0)]
        public string ReasonCode
        {
            get { return _reasonCode; }
            set
            {
                if (_reasonCode != value)
                {
                    OnPropertyChanging("ReasonCode", _reasonCode, "_reasonCode");
                    _reasonCode = value;
                    OnPropertyChanged("ReasonCode");
                }
            }
        }

        [DisplayColumn("Description", 1)]
        public string ReasonDescription
        {
            get { return _reasonDescription; }
            set
            {
                if (_reasonDescription != value)
                {
                    OnPropertyChanging("ReasonDescription", _reasonDescription, "_reasonDescription");
                    _reasonDescription = value;
                    OnPropertyChanged("ReasonDescription");
                }
            }
        }

        public override object GetPrimaryKeyValue()
        {
            return _reasonCode;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_reasonCode";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_reasonCode": return _reasonCode;
                    case "_reasonDescription": return _reasonDescription;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading)
                    return;
                switch (memberName)
                {
                    case "_reasonCode": _reasonCode = (string)value; break;
                    case "_reasonDescription": _reasonDescription = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(PODetailReasonCode other)
        {
            return string.Compare(_reasonCode, other._reasonCode);
        }
    }
}
