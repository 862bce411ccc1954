using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A labor craft with its hourly rate.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class CraftCode : PersistBase<CraftCode>, INameValueBase<string, CraftCode>, Wilson.ORMapper.IObjectHelper, IComparable<CraftCode>
    {
        #region fields
        private string _craftCodeMember;
        private string _craftDescription;
        private decimal? _craftHourlyRate;
        private string _craftCodeSiteID;
        #endregion

        public Csla.NameValueListBase<string, CraftCode>.NameValuePair ToNameValuePair()
        {
            return new Csla.NameValueListBase<string, CraftCode>.NameValuePair(_craftCodeMember, this);
        }

        #region Public Properties
        [DataObjectField(true, false)]
        [DisplayColumn("Craft Code", 0)]
        public string CraftCodeMember
        {
            get { return _craftCodeMember; }
            set
            {
                if (!(_craftCodeMember == value))
                {
                    OnPropertyChanging("CraftCodeMember", _craftCodeMember, "_craftCodeMember");
                    _craftCodeMember = value;
                    OnPropertyChanged("CraftCodeMember");
                }
            }
        }

        [DisplayColumn("Description", 1)]
        public string CraftDescription
        {
            get { return _craftDescription; }
            set
            {
                if (!(_craftDescription == value))
                {
                    OnPropertyChanging("CraftDescription", _craftDescription, "_craftDescription");
                    _craftDescription = value;
                    OnPropertyChanged("CraftDescription");
                }
            }
        }

        [DisplayColumn("Hourly Rate", 2)]
        public decimal? CraftHourlyRate
        {
            get { return _craftHourlyRate; }
            set
            {
                if (!(System.Object.Equals(_craftHourlyRate, value)))
                {
                    OnPropertyChanging("CraftHourlyRate", _craftHourlyRate, "_craftHourlyRate");
                    _craftHourlyRate = value;
                    OnPropertyChanged("CraftHourlyRate");
                }
            }
        }

        [DisplayColumn("Site ID", 3)]
        public string CraftCodeSiteID
        {
            get { return _craftCodeSiteID; }
            set
            {
                if (!(_craftCodeSiteID == value))
                {
                    OnPropertyChanging("CraftCodeSiteID", _craftCodeSiteID, "_craftCodeSiteID");
                    _craftCodeSiteID = value;
                    OnPropertyChanged("CraftCodeSiteID");
                }
            }
        }

        #endregion

        protected CraftCode() { /* require use of factory methods */ }

        private static Csla.WORMapper.Util.ObjectCache<CraftCode, string> _craftCodeCache;

        public static Csla.WORMapper.Util.ObjectCache<CraftCode, string> CraftCodeCache
        {
            get
            {
                if (_craftCodeCache == null)
                    _craftCodeCache = new Csla.WORMapper.Util.ObjectCache<CraftCode, string>();
                return _craftCodeCache;
            }
        }

        public override object GetPrimaryKeyValue()
        {
            return _craftCodeMember;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_craftCodeMember";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_craftCodeMember": return _craftCodeMember;
                    case "_craftDescription": return _craftDescription;
                    case "_craftHourlyRate": return _craftHourlyRate;
                    case "_craftCodeSiteID": return _craftCodeSiteID;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_craftCodeMember": _craftCodeMember = (string)value; break;
                    case "_craftDescription": _craftDescription = (string)value; break;
                    case "_craftHourlyRate": _craftHourlyRate = (decimal?)value; break;
                    case "_craftCodeSiteID": _craftCodeSiteID = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(CraftCode other)
        {
            return System.Collections.Generic.Comparer<string>.Default.Compare(_craftCodeMember, other._craftCodeMember);
        }
    }
}
