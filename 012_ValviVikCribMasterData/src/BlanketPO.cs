using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A blanket purchase order of a supplier.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class BlanketPO : PersistBase<BlanketPO>, Wilson.ORMapper.IObjectHelper, IComparable<BlanketPO>
    {
        #region fields
        private int _blanketPONo;
        private string _blanketNumber;
        private string _vendorNumber;
        private DateTime? _expirationDate;
        private bool _inactiveBlanketPO;
        private string _blanketPOSiteID;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        [DisplayColumn("No.", -1)]
        public int BlanketPONo
        {
            get { return _blanketPONo; }
            set
            {
                if (!(_blanketPONo == value))
                {
                    OnPropertyChanging("BlanketPONo", _blanketPONo, "_blanketPONo");
                    _blanketPONo = value;
                    OnPropertyChanged("BlanketPONo");
                }
            }
        }

        [DisplayColumn("Blanket PO", 0)]
        public string BlanketNumber
        {
            get { return _blanketNumber; }
            set
            {
                if (!(_blanketNumber == value))
                {
                    OnPropertyChanging("BlanketNumber", _blanketNumber, "_blanketNumber");
                    _blanketNumber = value;
                    OnPropertyChanged("BlanketNumber");
                }
            }
        }

        [DisplayColumn("Supplier", 1)]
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

        [DisplayColumn("Expiration", 2)]
        public DateTime? ExpirationDate
        {
            get { return _expirationDate; }
            set
            {
                if (!(System.Object.Equals(_expirationDate, value)))
                {
                    OnPropertyChanging("ExpirationDate", _expirationDate, "_expirationDate");
                    _expirationDate = value;
                    OnPropertyChanged("ExpirationDate");
                }
            }
        }

        [DisplayColumn("Inactive Blanket PO", -1)]
        public bool InactiveBlanketPO
        {
            get { return _inactiveBlanketPO; }
            set
            {
                if (!(_inactiveBlanketPO == value))
                {
                    OnPropertyChanging("InactiveBlanketPO", _inactiveBlanketPO, "_inactiveBlanketPO");
                    _inactiveBlanketPO = value;
                    OnPropertyChanged("InactiveBlanketPO");
                }
            }
        }

        [DisplayColumn("Site ID", 3)]
        public string BlanketPOSiteID
        {
            get { return _blanketPOSiteID; }
            set
            {
                if (!(_blanketPOSiteID == value))
                {
                    OnPropertyChanging("BlanketPOSiteID", _blanketPOSiteID, "_blanketPOSiteID");
                    _blanketPOSiteID = value;
                    OnPropertyChanged("BlanketPOSiteID");
                }
            }
        }

        /// <summary>The description of the blanket's site (BlanketPOSiteID), shown on the supplier's Blanket PO tab.</summary>
        public string SiteDescription => SiteProfile.Get(BlanketPOSiteID)?.SiteDescription ?? string.Empty;

        #endregion

        protected BlanketPO() { /* require use of factory methods */ }

        protected BlanketPO(bool startTracking)
            : base(startTracking)
        {
        }

        /// <summary>The inactive flag (InactiveBlanketPO).</summary>
        public bool? BlanketPOInactive
        {
            get { return InactiveBlanketPO; }
        }

        /// <summary>
        /// The supplier lines (items) bought under this blanket PO: its child list, so the
        /// supplier's save (through its BlanketPOList) saves the lines added, changed or removed.
        /// </summary>
        public System.Collections.Generic.IList<AltVendor> AltVendorListWithDescriptions
        {
            get { return GetRelatedChildList<AltVendor>(AltVendorListProperty, "BlanketPONo", "ITEMNUMBER"); }
        }

        private static Csla.PropertyInfo<WORMapperBusinessListBase<AltVendor>> AltVendorListProperty = RegisterProperty(new Csla.PropertyInfo<WORMapperBusinessListBase<AltVendor>>("AltVendorList"));

        protected override void AddReferentialIntegrityRules()
        {
            IMPLEMENT_RELATEDTABLEEX("AltVendor", "BlanketPONo", Csla.WORMapper.Util.IntegrityRule.AggregateReference);
        }

        /// <summary>
        /// Gives the blanket's lines the blanket's expiration date in the database: all lines, or
        /// (updateAll false) only those that had the old expiration date.
        /// </summary>
        public void UpdateItemExpirationDatesSQL(bool updateAll, DateTime? previousExpiration)
        {
            if (updateAll)
                SQLCommandParams.Execute("UPDATE ALTVENDOR SET PriceExpiration = @p0 WHERE BLANKETPONO = @p1", "Base", ExpirationDate, BlanketPONo);
            else if (previousExpiration.HasValue)
                SQLCommandParams.Execute("UPDATE ALTVENDOR SET PriceExpiration = @p0 WHERE BLANKETPONO = @p1 AND PriceExpiration = @p2", "Base", ExpirationDate, BlanketPONo, previousExpiration.Value);
            else
                SQLCommandParams.Execute("UPDATE ALTVENDOR SET PriceExpiration = @p0 WHERE BLANKETPONO = @p1 AND PriceExpiration IS NULL", "Base", ExpirationDate, BlanketPONo);
        }

        /// <summary>The same on lines in memory (saved with them).</summary>
        public void UpdateItemExpirationDates(bool updateAll, DateTime? previousExpiration, System.Collections.Generic.IList<AltVendor> lines)
        {
            foreach (AltVendor line in lines)
            {
                if (updateAll || Equals(line.PriceExpiration, previousExpiration))
                    line.PriceExpiration = ExpirationDate;
            }
        }

        public override object GetPrimaryKeyValue()
        {
            return _blanketPONo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_blanketPONo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_blanketPONo": return _blanketPONo;
                    case "_blanketNumber": return _blanketNumber;
                    case "_vendorNumber": return _vendorNumber;
                    case "_expirationDate": return _expirationDate;
                    case "_inactiveBlanketPO": return _inactiveBlanketPO;
                    case "_blanketPOSiteID": return _blanketPOSiteID;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_blanketPONo": _blanketPONo = (int)value; break;
                    case "_blanketNumber": _blanketNumber = (string)value; break;
                    case "_vendorNumber": _vendorNumber = (string)value; break;
                    case "_expirationDate": _expirationDate = (DateTime?)value; break;
                    case "_inactiveBlanketPO": _inactiveBlanketPO = (bool)value; break;
                    case "_blanketPOSiteID": _blanketPOSiteID = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(BlanketPO other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_blanketPONo, other._blanketPONo);
        }
    }
}
