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
    public partial class PO : PersistBase<PO>, Wilson.ORMapper.IObjectHelper, IComparable<PO>, IChildFactory<PODETAIL>
    {
        /// <summary>
        /// The work done after POs are created (auto purchase). Here it only writes to the suite
        /// database, so the agent may run auto purchase in one transaction.
        /// </summary>
        public static class PostPOProcessor
        {
            public static bool IsTransactionable
            {
                get { return true; }
            }
        }

        #region fields
        private int _pONumber;
        private string _vendorPO;
        private string _vendorNumber;
        private short? _pOStatusNo;
        private short? _type;
        private string _siteID;
        private decimal? _salesTaxPercent;
        private string _eMailAddress;
        private DateTime? _pODate;
        private string _pOBuyerID;
        private string _poCreatedByID;
        private string _pOApproverID;
        private string _pORequestorID;
        private string _billTo1;
        private string _billTo2;
        private string _billTo3;
        private string _billTo4;
        private string _shipTo1;
        private string _shipTo2;
        private string _shipTo3;
        private string _shipTo4;
        private string _address1;
        private string _address2;
        private string _address3;
        private string _address4;
        private string _deliverTo;
        private string _dateRequired;
        private string _comments;
        private string _ediPhone;
        private string _faxPhone;
        private string _phone;
        private string _accountNumber;
        private string _shipping;
        private string _terms;
        private int? _printCount;
        private decimal? _freight;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Seq", 1)]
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

        [ValviVik.CribMaster.Util.DisplayColumn("PO No.", 0)]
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

        [ValviVik.CribMaster.Util.DisplayColumn("Supplier", 2)]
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

        [ValviVik.CribMaster.Util.DisplayColumn("Status", 3)]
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

        public string SiteID
        {
            get { return _siteID; }
            set
            {
                if (!(_siteID == value))
                {
                    OnPropertyChanging("SiteID", _siteID, "_siteID");
                    _siteID = value;
                    OnPropertyChanged("SiteID");
                }
            }
        }

        public decimal? SalesTaxPercent
        {
            get { return _salesTaxPercent; }
            set
            {
                if (!(System.Object.Equals(_salesTaxPercent, value)))
                {
                    OnPropertyChanging("SalesTaxPercent", _salesTaxPercent, "_salesTaxPercent");
                    _salesTaxPercent = value;
                    OnPropertyChanged("SalesTaxPercent");
                }
            }
        }

        public string EMailAddress
        {
            get { return _eMailAddress; }
            set
            {
                if (!(_eMailAddress == value))
                {
                    OnPropertyChanging("EMailAddress", _eMailAddress, "_eMailAddress");
                    _eMailAddress = value;
                    OnPropertyChanged("EMailAddress");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Date Ordered", 4)]
        public DateTime? PODate
        {
            get { return _pODate; }
            set
            {
                if (!(System.Object.Equals(_pODate, value)))
                {
                    OnPropertyChanging("PODate", _pODate, "_pODate");
                    _pODate = value;
                    OnPropertyChanged("PODate");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Buyer", 7)]
        public string POBuyerID
        {
            get { return _pOBuyerID; }
            set
            {
                if (!(_pOBuyerID == value))
                {
                    OnPropertyChanging("POBuyerID", _pOBuyerID, "_pOBuyerID");
                    _pOBuyerID = value;
                    OnPropertyChanged("POBuyerID");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Created By", -1)]
        public string PoCreatedByID
        {
            get { return _poCreatedByID; }
            set
            {
                if (!(_poCreatedByID == value))
                {
                    OnPropertyChanging("PoCreatedByID", _poCreatedByID, "_poCreatedByID");
                    _poCreatedByID = value;
                    OnPropertyChanged("PoCreatedByID");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Approved By", -1)]
        public string POApproverID
        {
            get { return _pOApproverID; }
            set
            {
                if (!(_pOApproverID == value))
                {
                    OnPropertyChanging("POApproverID", _pOApproverID, "_pOApproverID");
                    _pOApproverID = value;
                    OnPropertyChanged("POApproverID");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Requestor", -1)]
        public string PORequestorID
        {
            get { return _pORequestorID; }
            set
            {
                if (!(_pORequestorID == value))
                {
                    OnPropertyChanging("PORequestorID", _pORequestorID, "_pORequestorID");
                    _pORequestorID = value;
                    OnPropertyChanged("PORequestorID");
                }
            }
        }

        public string BillTo1
        {
            get { return _billTo1; }
            set
            {
                if (!(_billTo1 == value))
                {
                    OnPropertyChanging("BillTo1", _billTo1, "_billTo1");
                    _billTo1 = value;
                    OnPropertyChanged("BillTo1");
                }
            }
        }

        public string BillTo2
        {
            get { return _billTo2; }
            set
            {
                if (!(_billTo2 == value))
                {
                    OnPropertyChanging("BillTo2", _billTo2, "_billTo2");
                    _billTo2 = value;
                    OnPropertyChanged("BillTo2");
                }
            }
        }

        public string BillTo3
        {
            get { return _billTo3; }
            set
            {
                if (!(_billTo3 == value))
                {
                    OnPropertyChanging("BillTo3", _billTo3, "_billTo3");
                    _billTo3 = value;
                    OnPropertyChanged("BillTo3");
                }
            }
        }

        public string BillTo4
        {
            get { return _billTo4; }
            set
            {
                if (!(_billTo4 == value))
                {
                    OnPropertyChanging("BillTo4", _billTo4, "_billTo4");
                    _billTo4 = value;
                    OnPropertyChanged("BillTo4");
                }
            }
        }

        public string ShipTo1
        {
            get { return _shipTo1; }
            set
            {
                if (!(_shipTo1 == value))
                {
                    OnPropertyChanging("ShipTo1", _shipTo1, "_shipTo1");
                    _shipTo1 = value;
                    OnPropertyChanged("ShipTo1");
                }
            }
        }

        public string ShipTo2
        {
            get { return _shipTo2; }
            set
            {
                if (!(_shipTo2 == value))
                {
                    OnPropertyChanging("ShipTo2", _shipTo2, "_shipTo2");
                    _shipTo2 = value;
                    OnPropertyChanged("ShipTo2");
                }
            }
        }

        public string ShipTo3
        {
            get { return _shipTo3; }
            set
            {
                if (!(_shipTo3 == value))
                {
                    OnPropertyChanging("ShipTo3", _shipTo3, "_shipTo3");
                    _shipTo3 = value;
                    OnPropertyChanged("ShipTo3");
                }
            }
        }

        public string ShipTo4
        {
            get { return _shipTo4; }
            set
            {
                if (!(_shipTo4 == value))
                {
                    OnPropertyChanging("ShipTo4", _shipTo4, "_shipTo4");
                    _shipTo4 = value;
                    OnPropertyChanged("ShipTo4");
                }
            }
        }

        public string Address1
        {
            get { return _address1; }
            set
            {
                if (!(_address1 == value))
                {
                    OnPropertyChanging("Address1", _address1, "_address1");
                    _address1 = value;
                    OnPropertyChanged("Address1");
                }
            }
        }

        public string Address2
        {
            get { return _address2; }
            set
            {
                if (!(_address2 == value))
                {
                    OnPropertyChanging("Address2", _address2, "_address2");
                    _address2 = value;
                    OnPropertyChanged("Address2");
                }
            }
        }

        public string Address3
        {
            get { return _address3; }
            set
            {
                if (!(_address3 == value))
                {
                    OnPropertyChanging("Address3", _address3, "_address3");
                    _address3 = value;
                    OnPropertyChanged("Address3");
                }
            }
        }

        public string Address4
        {
            get { return _address4; }
            set
            {
                if (!(_address4 == value))
                {
                    OnPropertyChanging("Address4", _address4, "_address4");
                    _address4 = value;
                    OnPropertyChanged("Address4");
                }
            }
        }

        public string DeliverTo
        {
            get { return _deliverTo; }
            set
            {
                if (!(_deliverTo == value))
                {
                    OnPropertyChanging("DeliverTo", _deliverTo, "_deliverTo");
                    _deliverTo = value;
                    OnPropertyChanged("DeliverTo");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Date Required", 5)]
        public string DateRequired
        {
            get { return _dateRequired; }
            set
            {
                if (!(_dateRequired == value))
                {
                    OnPropertyChanging("DateRequired", _dateRequired, "_dateRequired");
                    _dateRequired = value;
                    OnPropertyChanged("DateRequired");
                    ApplyDateRequiredToLineItems();
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Notes", -1)]
        public string Comments
        {
            get { return _comments; }
            set
            {
                if (!(_comments == value))
                {
                    OnPropertyChanging("Comments", _comments, "_comments");
                    _comments = value;
                    OnPropertyChanged("Comments");
                }
            }
        }

        public string EdiPhone
        {
            get { return _ediPhone; }
            set
            {
                if (!(_ediPhone == value))
                {
                    OnPropertyChanging("EdiPhone", _ediPhone, "_ediPhone");
                    _ediPhone = value;
                    OnPropertyChanged("EdiPhone");
                }
            }
        }

        public string FaxPhone
        {
            get { return _faxPhone; }
            set
            {
                if (!(_faxPhone == value))
                {
                    OnPropertyChanging("FaxPhone", _faxPhone, "_faxPhone");
                    _faxPhone = value;
                    OnPropertyChanged("FaxPhone");
                }
            }
        }

        public string Phone
        {
            get { return _phone; }
            set
            {
                if (!(_phone == value))
                {
                    OnPropertyChanging("Phone", _phone, "_phone");
                    _phone = value;
                    OnPropertyChanged("Phone");
                }
            }
        }

        public string AccountNumber
        {
            get { return _accountNumber; }
            set
            {
                if (!(_accountNumber == value))
                {
                    OnPropertyChanging("AccountNumber", _accountNumber, "_accountNumber");
                    _accountNumber = value;
                    OnPropertyChanged("AccountNumber");
                }
            }
        }

        public string Shipping
        {
            get { return _shipping; }
            set
            {
                if (!(_shipping == value))
                {
                    OnPropertyChanging("Shipping", _shipping, "_shipping");
                    _shipping = value;
                    OnPropertyChanged("Shipping");
                }
            }
        }

        public string Terms
        {
            get { return _terms; }
            set
            {
                if (!(_terms == value))
                {
                    OnPropertyChanging("Terms", _terms, "_terms");
                    _terms = value;
                    OnPropertyChanged("Terms");
                }
            }
        }

        public int? PrintCount
        {
            get { return _printCount; }
            set
            {
                if (!(System.Object.Equals(_printCount, value)))
                {
                    OnPropertyChanging("PrintCount", _printCount, "_printCount");
                    _printCount = value;
                    OnPropertyChanged("PrintCount");
                }
            }
        }

        public decimal? Freight
        {
            get { return _freight; }
            set
            {
                if (!(System.Object.Equals(_freight, value)))
                {
                    OnPropertyChanging("Freight", _freight, "_freight");
                    _freight = value;
                    OnPropertyChanged("Freight");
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

        private LightWeightDescription<EMPLOYEE> _pOBuyerDescription;
        private LightWeightDescription<EMPLOYEE> _pOCreatedByDescription;
        private LightWeightDescription<EMPLOYEE> _pORequestorDescription;
        private LightWeightDescription<EMPLOYEE> _pOApproverDescription;
        private LightWeightDescription<PoType> _pOTypeDescription;

        /// <summary>The name of the buyer (POBuyerID).</summary>
        public string POBuyerDescription
        {
            get
            {
                if (_pOBuyerDescription == null)
                    _pOBuyerDescription = new LightWeightDescription<EMPLOYEE>("Name");
                return _pOBuyerDescription.GetDescription(_pOBuyerID);
            }
        }

        /// <summary>The name of the employee who made the order (PoCreatedByID).</summary>
        public string POCreatedByDescription
        {
            get
            {
                if (_pOCreatedByDescription == null)
                    _pOCreatedByDescription = new LightWeightDescription<EMPLOYEE>("Name");
                return _pOCreatedByDescription.GetDescription(_poCreatedByID);
            }
        }

        /// <summary>The name of the requestor (PORequestorID).</summary>
        public string PORequestorDescription
        {
            get
            {
                if (_pORequestorDescription == null)
                    _pORequestorDescription = new LightWeightDescription<EMPLOYEE>("Name");
                return _pORequestorDescription.GetDescription(_pORequestorID);
            }
        }

        /// <summary>The name of the approver (POApproverID).</summary>
        public string POApproverDescription
        {
            get
            {
                if (_pOApproverDescription == null)
                    _pOApproverDescription = new LightWeightDescription<EMPLOYEE>("Name");
                return _pOApproverDescription.GetDescription(_pOApproverID);
            }
        }

        /// <summary>The description of the order's type (PoType).</summary>
        [ValviVik.CribMaster.Util.DisplayColumn("Type", 6)]
        public string POTypeDescription
        {
            get
            {
                if (_pOTypeDescription == null)
                    _pOTypeDescription = new LightWeightDescription<PoType>("POTypeDescription");
                return _pOTypeDescription.GetDescription(_type);
            }
        }

        private bool _applyDateChangesToLineItems;

        /// <summary>While set, a date typed as the order's DateRequired becomes the RequiredDate of its open lines.</summary>
        public bool ApplyDateChangesToLineItems
        {
            get { return _applyDateChangesToLineItems; }
            set
            {
                _applyDateChangesToLineItems = value;
                ApplyDateRequiredToLineItems();
            }
        }

        private void ApplyDateRequiredToLineItems()
        {
            DateTime required;
            if (_applyDateChangesToLineItems && DateTime.TryParse(_dateRequired, out required))
            {
                foreach (PODETAIL line in PODetailList)
                {
                    if (line.Received == null)
                        line.RequiredDate = required;
                }
            }
        }

        /// <summary>The supplier of the order (its VendorNumber).</summary>
        public string Vendor
        {
            get { return VendorNumber; }
        }

        public VENDOR VendorObject
        {
            get { return string.IsNullOrEmpty(VendorNumber) ? null : VENDOR.Get(VendorNumber); }
        }

        public bool IsPOType(PoType.Types type)
        {
            return _type.GetValueOrDefault() == (short)type;
        }

        public bool IsPOStatus(POStatuses status)
        {
            return _pOStatusNo.GetValueOrDefault() == (short)status;
        }

        private static void AddClassReferentialIntegrityRules()
        {
            IMPLEMENT_RELATEDTABLEEX("PODetail", "PONumber", Csla.WORMapper.Util.IntegrityRule.CascadeDelete);
            IMPLEMENT_RELATEDTABLEEX("LinkedFiles", "KeyName\nTableType=17", Csla.WORMapper.Util.IntegrityRule.Delete | Csla.WORMapper.Util.IntegrityRule.Cascade | Csla.WORMapper.Util.IntegrityRule.StringKey);
        }

        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }

        private static Csla.PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<PODETAIL>> PODetailListProperty = RegisterProperty(new Csla.PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<PODETAIL>>("PODetailList"));

        /// <summary>The lines of the order, loaded on first use; saved with the order (a line taken off is deleted).</summary>
        public Csla.WORMapper.WORMapperBusinessListBase<PODETAIL> PODetailList
        {
            get { return GetRelatedChildList<PODETAIL>(PODetailListProperty, "PONumber", "ID"); }
        }

        private static Csla.PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty = RegisterProperty(new Csla.PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));

        /// <summary>The order's linked files (the PO page's Links tab).</summary>
        [Browsable(false)]
        public Csla.WORMapper.WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
        {
            get { return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty, "KeyName"); }
        }

        /// <summary>
        /// The LinkedFiles.TableType of a PO's linked files (the agent's daily clean-up takes table type 17
        /// for POs); it must agree with the TableType=17 of the integrity rule.
        /// </summary>
        public int LinkedTableType
        {
            get { return 17; }
        }

        /// <summary>The items the order's supplier sells.</summary>
        public SQLFilterBuilder GetItemFilter()
        {
            SQLFilterBuilder filter = new SQLFilterBuilder();
            filter.AppendFormat("EXISTS (SELECT * FROM ALTVENDOR WHERE ALTVENDOR.ITEMNUMBER = INVENTRY.ITEMNUMBER AND ALTVENDOR.VENDORNUMBER = {0})", VendorNumber);
            return filter;
        }

        /// <summary>A received line can be unreceived.</summary>
        public bool CanUnreceive(PODETAIL pod)
        {
            return pod.Received != null;
        }

        /// <summary>A line not yet received can be taken off the order.</summary>
        public bool CanRemove(PODETAIL pod)
        {
            return pod.Received == null;
        }

        /// <summary>A line not yet received, on an order still open, can go to another supplier.</summary>
        public bool CanChangeSupplier(PODETAIL pod)
        {
            return pod.Received == null && !IsPOStatus(POStatuses.Closed);
        }

        /// <summary>The status changes allowed from the order's status.</summary>
        public POStatusTransition[] GetAvailableStatusTransition()
        {
            POStatuses from = (POStatuses)_pOStatusNo.GetValueOrDefault();
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(POStatusTransition.POStatusTrans, t => t.FromStatus == from));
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
                    case "_siteID": return _siteID;
                    case "_salesTaxPercent": return _salesTaxPercent;
                    case "_eMailAddress": return _eMailAddress;
                    case "_pODate": return _pODate;
                    case "_pOBuyerID": return _pOBuyerID;
                    case "_poCreatedByID": return _poCreatedByID;
                    case "_pOApproverID": return _pOApproverID;
                    case "_pORequestorID": return _pORequestorID;
                    case "_billTo1": return _billTo1;
                    case "_billTo2": return _billTo2;
                    case "_billTo3": return _billTo3;
                    case "_billTo4": return _billTo4;
                    case "_shipTo1": return _shipTo1;
                    case "_shipTo2": return _shipTo2;
                    case "_shipTo3": return _shipTo3;
                    case "_shipTo4": return _shipTo4;
                    case "_address1": return _address1;
                    case "_address2": return _address2;
                    case "_address3": return _address3;
                    case "_address4": return _address4;
                    case "_deliverTo": return _deliverTo;
                    case "_dateRequired": return _dateRequired;
                    case "_comments": return _comments;
                    case "_ediPhone": return _ediPhone;
                    case "_faxPhone": return _faxPhone;
                    case "_phone": return _phone;
                    case "_accountNumber": return _accountNumber;
                    case "_shipping": return _shipping;
                    case "_terms": return _terms;
                    case "_printCount": return _printCount;
                    case "_freight": return _freight;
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
                    case "_siteID": _siteID = (string)value; break;
                    case "_salesTaxPercent": _salesTaxPercent = (decimal?)value; break;
                    case "_eMailAddress": _eMailAddress = (string)value; break;
                    case "_pODate": _pODate = (DateTime?)value; break;
                    case "_pOBuyerID": _pOBuyerID = (string)value; break;
                    case "_poCreatedByID": _poCreatedByID = (string)value; break;
                    case "_pOApproverID": _pOApproverID = (string)value; break;
                    case "_pORequestorID": _pORequestorID = (string)value; break;
                    case "_billTo1": _billTo1 = (string)value; break;
                    case "_billTo2": _billTo2 = (string)value; break;
                    case "_billTo3": _billTo3 = (string)value; break;
                    case "_billTo4": _billTo4 = (string)value; break;
                    case "_shipTo1": _shipTo1 = (string)value; break;
                    case "_shipTo2": _shipTo2 = (string)value; break;
                    case "_shipTo3": _shipTo3 = (string)value; break;
                    case "_shipTo4": _shipTo4 = (string)value; break;
                    case "_address1": _address1 = (string)value; break;
                    case "_address2": _address2 = (string)value; break;
                    case "_address3": _address3 = (string)value; break;
                    case "_address4": _address4 = (string)value; break;
                    case "_deliverTo": _deliverTo = (string)value; break;
                    case "_dateRequired": _dateRequired = (string)value; break;
                    case "_comments": _comments = (string)value; break;
                    case "_ediPhone": _ediPhone = (string)value; break;
                    case "_faxPhone": _faxPhone = (string)value; break;
                    case "_phone": _phone = (string)value; break;
                    case "_accountNumber": _accountNumber = (string)value; break;
                    case "_shipping": _shipping = (string)value; break;
                    case "_terms": _terms = (string)value; break;
                    case "_printCount": _printCount = (int?)value; break;
                    case "_freight": _freight = (decimal?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(PO other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_pONumber, other._pONumber);
        }

        /// <summary>A line typed into the order's grid starts as one made by Add: the order's supplier and type, quantity 1.</summary>
        bool IChildFactory<PODETAIL>.CreateChild(System.Collections.Generic.IList<PODETAIL> list, out PODETAIL newChild)
        {
            newChild = PODETAIL.CreateChild(this);
            return true;
        }
    }
}
