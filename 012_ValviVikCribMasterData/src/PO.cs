/*
 * Maps one row of the PO table to a purchase-order object. The Wilson ORMapper reads and writes
 * its private fields by name through the IObjectHelper indexer, while the public setters raise
 * change events through the base class only when a value really differs. The helper methods answer
 * questions from the stored fields. Status and type tests treat a null as 0, the line checks look
 * only at a PODETAIL's Received date and the order's status, and status transitions come from the
 * POStatusTransition table. PODetailList loads the order's lines once, keyed by PONumber, and
 * keeps them for later reads.
 */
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
        /// <summary>
        /// The work done after POs are created (auto purchase). Here it only writes to the suite
        /// database, so the agent may run auto purchase in one transaction.
        /// </summary>
        public static class PostPOProcessor
        {
            /// <summary>
            /// The getter returns the constant true, with no state or configuration behind it.
            /// </summary>
            public static bool IsTransactionable
            {
                get { return true; }
            }
        }

        #region fields
        /// <summary>
        /// These backing field names are also used as strings by the mapping indexer and by
        /// GetPrimaryKeyMember, so renaming a field means changing those strings too.
        /// </summary>
        private int _pONumber;
        private string _vendorPO;
        private string _vendorNumber;
        private short? _pOStatusNo;
        private short? _type;
        private string _siteID;
        private decimal? _salesTaxPercent;
        private string _eMailAddress;
        private DateTime? _pODate;
        #endregion

        #region Public Properties
        /// <summary>
        /// DataObjectField(true, true) marks PONumber as the primary key and an identity column for
        /// data-bound designers.
        /// </summary>
        [DataObjectField(true, true)]
        public int PONumber
        {
            get { return _pONumber; }
            set
            {
                // Each setter follows the same pattern: compare first, then raise
                // OnPropertyChanging with the old value and the field name, assign, and raise
                // OnPropertyChanged. Assigning an equal value raises no events.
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
                // Nullable fields are compared with Object.Equals, so null against null counts as
                // equal and raises nothing.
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

        #endregion

        protected PO() { /* require use of factory methods */ }

        /// <summary>
        /// SQL condition on POSTATUSNO for the orders that are still on order (ordered or partly
        /// received).
        /// </summary>
        public static string GetOnOrderStatusList()
        {
            // The enum values are formatted as integers, giving a bare condition of the form
            // POSTATUSNO IN (Ordered value, Partial value). It has no WHERE keyword, so it can be
            // combined with other conditions.
            return string.Format("POSTATUSNO IN ({0},{1})", (int)POStatuses.Ordered, (int)POStatuses.Partial);
        }

        /// <summary>The supplier of the order (its VendorNumber).</summary>
        public string Vendor
        {
            get { return VendorNumber; }
        }

        public VENDOR VendorObject
        {
            // The vendor is looked up again on every read, with no caching. A null or empty
            // VendorNumber gives null without a lookup.
            get { return string.IsNullOrEmpty(VendorNumber) ? null : VENDOR.Get(VendorNumber); }
        }

        public bool IsPOType(PoType.Types type)
        {
            // A null type compares as 0, so it matches only a PoType.Types member whose value is
            // 0.
            return _type.GetValueOrDefault() == (short)type;
        }

        public bool IsPOStatus(POStatuses status)
        {
            // A null status compares as 0, in the same way as IsPOType.
            return _pOStatusNo.GetValueOrDefault() == (short)status;
        }

        private Csla.WORMapper.WORMapperBusinessListBase<PODETAIL> _pODetailList;

        /// <summary>The lines of the order, loaded on first use.</summary>
        public Csla.WORMapper.WORMapperBusinessListBase<PODETAIL> PODetailList
        {
            get
            {
                // The lines are fetched on the first read, using the _pONumber held at that
                // moment, and the cached list is returned after that. Set PONumber before the
                // first read; lines added to the database later are not seen by this instance.
                if (_pODetailList == null)
                    _pODetailList = PODETAIL.GetList("PONumber = {0}", "ID", _pONumber);
                return _pODetailList;
            }
        }

        /// <summary>The items the order's supplier sells.</summary>
        public SQLFilterBuilder GetItemFilter()
        {
            SQLFilterBuilder filter = new SQLFilterBuilder();
            // The subquery joins ALTVENDOR to the outer INVENTRY row by item number, so the filter
            // only makes sense inside a query over INVENTRY. An item matches when any of its
            // supplier rows names this order's VendorNumber.
            filter.AppendFormat("EXISTS (SELECT * FROM ALTVENDOR WHERE ALTVENDOR.ITEMNUMBER = INVENTRY.ITEMNUMBER AND ALTVENDOR.VENDORNUMBER = {0})", VendorNumber);
            return filter;
        }

        /// <summary>A received line can be unreceived.</summary>
        public bool CanUnreceive(PODETAIL pod)
        {
            // A set Received date is the only test; the order's status is not checked.
            return pod.Received != null;
        }

        /// <summary>A line not yet received can be taken off the order.</summary>
        public bool CanRemove(PODETAIL pod)
        {
            // This is the exact complement of CanUnreceive, so every line passes exactly one of
            // the two checks.
            return pod.Received == null;
        }

        /// <summary>A line not yet received, on an order still open, can go to another supplier.</summary>
        public bool CanChangeSupplier(PODETAIL pod)
        {
            // Unlike CanRemove, this also refuses lines on an order whose status is Closed.
            return pod.Received == null && !IsPOStatus(POStatuses.Closed);
        }

        /// <summary>The status changes allowed from the order's status.</summary>
        public POStatusTransition[] GetAvailableStatusTransition()
        {
            // A null status is cast from 0.
            POStatuses from = (POStatuses)_pOStatusNo.GetValueOrDefault();
            // Filters the static transition table on FromStatus into a new array, which is empty
            // when no transition starts from the current status.
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(POStatusTransition.POStatusTrans, t => t.FromStatus == from));
        }

        public override object GetPrimaryKeyValue()
        {
            return _pONumber;
        }

        protected override string GetPrimaryKeyMember()
        {
            // This string must match the "_pONumber" case in the mapping indexer.
            return "_pONumber";
        }

        /// <summary>
        /// The mapper gets and sets persisted fields here by private field name, bypassing the
        /// property setters, so loading raises no change events. Any name without a case throws.
        /// </summary>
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
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While the base class reports loading, a null column value is skipped and the
                // field keeps its default. Outside loading, a null for _pONumber fails the
                // unboxing to int.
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
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(PO other)
        {
            // Orders by PONumber, ascending. The other order must not be null, because its field
            // is read directly.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_pONumber, other._pONumber);
        }
    }
}
