using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// BuyerGroup persistent class (table BuyerGroup).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class BuyerGroup : PersistBase<BuyerGroup>, INameValueBase<string, string>, Wilson.ORMapper.IObjectHelper, IComparable<BuyerGroup>
    {
        #region fields
        private string _buyerGroupID;
        private string _buyerGroupDescription;
        #endregion

        public Csla.NameValueListBase<string, string>.NameValuePair ToNameValuePair()
        {
            return new Csla.NameValueListBase<string, string>.NameValuePair(_buyerGroupID, _buyerGroupDescription);
        }

        #region Public Properties
        [DataObjectField(true, true)]
        [DisplayColumn("Buyer Group", 0)]
        public string BuyerGroupID
        {
            get { return _buyerGroupID; }
            set
            {
                if (!(_buyerGroupID == value))
                {
                    OnPropertyChanging("BuyerGroupID", _buyerGroupID, "_buyerGroupID");
                    _buyerGroupID = value;
                    OnPropertyChanged("BuyerGroupID");
                }
            }
        }

        [DisplayColumn("Description", 1)]
        public string BuyerGroupDescription
        {
            get { return _buyerGroupDescription; }
            set
            {
                if (!(_buyerGroupDescription == value))
                {
                    OnPropertyChanging("BuyerGroupDescription", _buyerGroupDescription, "_buyerGroupDescription");
                    _buyerGroupDescription = value;
                    OnPropertyChanged("BuyerGroupDescription");
                }
            }
        }

        #endregion

        protected BuyerGroup() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _buyerGroupID;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_buyerGroupID";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_buyerGroupID": return _buyerGroupID;
                    case "_buyerGroupDescription": return _buyerGroupDescription;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_buyerGroupID": _buyerGroupID = (string)value; break;
                    case "_buyerGroupDescription": _buyerGroupDescription = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(BuyerGroup other)
        {
            return System.Collections.Generic.Comparer<string>.Default.Compare(_buyerGroupID, other._buyerGroupID);
        }
    }
}
