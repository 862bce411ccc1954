using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A recovery bill: the consigned stock a site used in a period, billed to the supplier that owns it.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class RecoveryBill : PersistBase<RecoveryBill>, Wilson.ORMapper.IObjectHelper, IComparable<RecoveryBill>
    {
        #region fields
        private int _recoveryBillNo;
        private string _recBillNumber;
        private string _recBillVendorNumber;
        private string _recBillSiteID;
        private int? _recBillStatusNo;
        private DateTime? _recBillStatusDate;
        private DateTime? _recBillCreateDate;
        private string _recBillCreatedByID;
        private DateTime? _recBillApproveDate;
        private string _recBillApprovedByID;
        private DateTime? _recBillInvoiceDate;
        private string _recBillInvoicedByID;
        private DateTime? _recBillStartDate;
        private DateTime? _recBillEndDate;
        private string _recBillComments;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        [DisplayColumn("No.", 0)]
        public int RecoveryBillNo
        {
            get { return _recoveryBillNo; }
            set
            {
                if (!(_recoveryBillNo == value))
                {
                    OnPropertyChanging("RecoveryBillNo", _recoveryBillNo, "_recoveryBillNo");
                    _recoveryBillNo = value;
                    OnPropertyChanged("RecoveryBillNo");
                }
            }
        }

        [DisplayColumn("Invoice Number", 1)]
        public string RecBillNumber
        {
            get { return _recBillNumber; }
            set
            {
                if (!(_recBillNumber == value))
                {
                    OnPropertyChanging("RecBillNumber", _recBillNumber, "_recBillNumber");
                    _recBillNumber = value;
                    OnPropertyChanged("RecBillNumber");
                }
            }
        }

        [DisplayColumn("Supplier", 2)]
        public string RecBillVendorNumber
        {
            get { return _recBillVendorNumber; }
            set
            {
                if (!(_recBillVendorNumber == value))
                {
                    OnPropertyChanging("RecBillVendorNumber", _recBillVendorNumber, "_recBillVendorNumber");
                    _recBillVendorNumber = value;
                    OnPropertyChanged("RecBillVendorNumber");
                }
            }
        }

        [DisplayColumn("Site ID", 4)]
        public string RecBillSiteID
        {
            get { return _recBillSiteID; }
            set
            {
                if (!(_recBillSiteID == value))
                {
                    OnPropertyChanging("RecBillSiteID", _recBillSiteID, "_recBillSiteID");
                    _recBillSiteID = value;
                    OnPropertyChanged("RecBillSiteID");
                }
            }
        }

        [DisplayColumn("Status", 5)]
        public int? RecBillStatusNo
        {
            get { return _recBillStatusNo; }
            set
            {
                if (!(System.Object.Equals(_recBillStatusNo, value)))
                {
                    OnPropertyChanging("RecBillStatusNo", _recBillStatusNo, "_recBillStatusNo");
                    _recBillStatusNo = value;
                    OnPropertyChanged("RecBillStatusNo");
                }
            }
        }

        [DisplayColumn("Status Date", 6)]
        public DateTime? RecBillStatusDate
        {
            get { return _recBillStatusDate; }
            set
            {
                if (!(System.Object.Equals(_recBillStatusDate, value)))
                {
                    OnPropertyChanging("RecBillStatusDate", _recBillStatusDate, "_recBillStatusDate");
                    _recBillStatusDate = value;
                    OnPropertyChanged("RecBillStatusDate");
                }
            }
        }

        [DisplayColumn("Create Date", 9)]
        public DateTime? RecBillCreateDate
        {
            get { return _recBillCreateDate; }
            set
            {
                if (!(System.Object.Equals(_recBillCreateDate, value)))
                {
                    OnPropertyChanging("RecBillCreateDate", _recBillCreateDate, "_recBillCreateDate");
                    _recBillCreateDate = value;
                    OnPropertyChanged("RecBillCreateDate");
                }
            }
        }

        [DisplayColumn("Created By", 10)]
        public string RecBillCreatedByID
        {
            get { return _recBillCreatedByID; }
            set
            {
                if (!(_recBillCreatedByID == value))
                {
                    OnPropertyChanging("RecBillCreatedByID", _recBillCreatedByID, "_recBillCreatedByID");
                    _recBillCreatedByID = value;
                    OnPropertyChanged("RecBillCreatedByID");
                }
            }
        }

        [DisplayColumn("Approve Date", 11)]
        public DateTime? RecBillApproveDate
        {
            get { return _recBillApproveDate; }
            set
            {
                if (!(System.Object.Equals(_recBillApproveDate, value)))
                {
                    OnPropertyChanging("RecBillApproveDate", _recBillApproveDate, "_recBillApproveDate");
                    _recBillApproveDate = value;
                    OnPropertyChanged("RecBillApproveDate");
                }
            }
        }

        [DisplayColumn("Approved By", 12)]
        public string RecBillApprovedByID
        {
            get { return _recBillApprovedByID; }
            set
            {
                if (!(_recBillApprovedByID == value))
                {
                    OnPropertyChanging("RecBillApprovedByID", _recBillApprovedByID, "_recBillApprovedByID");
                    _recBillApprovedByID = value;
                    OnPropertyChanged("RecBillApprovedByID");
                }
            }
        }

        [DisplayColumn("Invoice Date", 13)]
        public DateTime? RecBillInvoiceDate
        {
            get { return _recBillInvoiceDate; }
            set
            {
                if (!(System.Object.Equals(_recBillInvoiceDate, value)))
                {
                    OnPropertyChanging("RecBillInvoiceDate", _recBillInvoiceDate, "_recBillInvoiceDate");
                    _recBillInvoiceDate = value;
                    OnPropertyChanged("RecBillInvoiceDate");
                }
            }
        }

        [DisplayColumn("Invoiced By", 14)]
        public string RecBillInvoicedByID
        {
            get { return _recBillInvoicedByID; }
            set
            {
                if (!(_recBillInvoicedByID == value))
                {
                    OnPropertyChanging("RecBillInvoicedByID", _recBillInvoicedByID, "_recBillInvoicedByID");
                    _recBillInvoicedByID = value;
                    OnPropertyChanged("RecBillInvoicedByID");
                }
            }
        }

        [DisplayColumn("Cycle Start Date", 7)]
        public DateTime? RecBillStartDate
        {
            get { return _recBillStartDate; }
            set
            {
                if (!(System.Object.Equals(_recBillStartDate, value)))
                {
                    OnPropertyChanging("RecBillStartDate", _recBillStartDate, "_recBillStartDate");
                    _recBillStartDate = value;
                    OnPropertyChanged("RecBillStartDate");
                }
            }
        }

        [DisplayColumn("Cycle End Date", 8)]
        public DateTime? RecBillEndDate
        {
            get { return _recBillEndDate; }
            set
            {
                if (!(System.Object.Equals(_recBillEndDate, value)))
                {
                    OnPropertyChanging("RecBillEndDate", _recBillEndDate, "_recBillEndDate");
                    _recBillEndDate = value;
                    OnPropertyChanged("RecBillEndDate");
                }
            }
        }

        [DisplayColumn("Comments", -1)]
        public string RecBillComments
        {
            get { return _recBillComments; }
            set
            {
                if (!(_recBillComments == value))
                {
                    OnPropertyChanging("RecBillComments", _recBillComments, "_recBillComments");
                    _recBillComments = value;
                    OnPropertyChanged("RecBillComments");
                }
            }
        }

        #endregion

        protected RecoveryBill() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _recoveryBillNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_recoveryBillNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_recoveryBillNo": return _recoveryBillNo;
                    case "_recBillNumber": return _recBillNumber;
                    case "_recBillVendorNumber": return _recBillVendorNumber;
                    case "_recBillSiteID": return _recBillSiteID;
                    case "_recBillStatusNo": return _recBillStatusNo;
                    case "_recBillStatusDate": return _recBillStatusDate;
                    case "_recBillCreateDate": return _recBillCreateDate;
                    case "_recBillCreatedByID": return _recBillCreatedByID;
                    case "_recBillApproveDate": return _recBillApproveDate;
                    case "_recBillApprovedByID": return _recBillApprovedByID;
                    case "_recBillInvoiceDate": return _recBillInvoiceDate;
                    case "_recBillInvoicedByID": return _recBillInvoicedByID;
                    case "_recBillStartDate": return _recBillStartDate;
                    case "_recBillEndDate": return _recBillEndDate;
                    case "_recBillComments": return _recBillComments;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_recoveryBillNo": _recoveryBillNo = (int)value; break;
                    case "_recBillNumber": _recBillNumber = (string)value; break;
                    case "_recBillVendorNumber": _recBillVendorNumber = (string)value; break;
                    case "_recBillSiteID": _recBillSiteID = (string)value; break;
                    case "_recBillStatusNo": _recBillStatusNo = (int?)value; break;
                    case "_recBillStatusDate": _recBillStatusDate = (DateTime?)value; break;
                    case "_recBillCreateDate": _recBillCreateDate = (DateTime?)value; break;
                    case "_recBillCreatedByID": _recBillCreatedByID = (string)value; break;
                    case "_recBillApproveDate": _recBillApproveDate = (DateTime?)value; break;
                    case "_recBillApprovedByID": _recBillApprovedByID = (string)value; break;
                    case "_recBillInvoiceDate": _recBillInvoiceDate = (DateTime?)value; break;
                    case "_recBillInvoicedByID": _recBillInvoicedByID = (string)value; break;
                    case "_recBillStartDate": _recBillStartDate = (DateTime?)value; break;
                    case "_recBillEndDate": _recBillEndDate = (DateTime?)value; break;
                    case "_recBillComments": _recBillComments = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(RecoveryBill other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_recoveryBillNo, other._recoveryBillNo);
        }
    }
}
