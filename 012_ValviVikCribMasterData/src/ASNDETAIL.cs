/*
 * Holds one advance shipping notice line as a persistent object. Each property setter compares the
 * new value with its field and, only when it differs, wraps the assignment in OnPropertyChanging
 * and OnPropertyChanged. The mapper instead reads and writes the fields by name through the
 * IObjectHelper indexer, which raises no events. GetPrimaryKeyMember returns _aSNDetailID, one of
 * the names that indexer accepts, and GetPrimaryKeyValue returns that field. Receiving goes
 * through AdjustReceiveQuantity, which sets RecdQuantity and can save at once, while IsStatus
 * tests CurrentStatus against an ASNDetailStatus value.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A line of an advance shipping notice (table ASNDETAIL): the purchase order line it ships (PODOriginalSeqNo), how many, at what cost, and its scan code.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class ASNDETAIL : PersistBase<ASNDETAIL>, Wilson.ORMapper.IObjectHelper, IComparable<ASNDETAIL>
    {
        private int _aSNDetailID;
        private int? _aSNID;
        private int? _pODOriginalSeqNo;
        private int? _quantity;
        private decimal? _unitCost;
        private string _scanCode;
        private byte? _currentStatus;
        private int? _recdQuantity;

        public int ASNDetailID
        {
            get { return _aSNDetailID; }
            set
            {
                // Equals here is the static object.Equals, so two null nullables count as equal
                // and assigning null over null raises no events.
                if (!Equals(_aSNDetailID, value))
                {
                    // The old value and the backing field's name are passed along; that name is
                    // the same key the IObjectHelper indexer switches on.
                    OnPropertyChanging("ASNDetailID", _aSNDetailID, "_aSNDetailID");
                    _aSNDetailID = value;
                    OnPropertyChanged("ASNDetailID");
                }
            }
        }

        public int? ASNID
        {
            get { return _aSNID; }
            set
            {
                if (!Equals(_aSNID, value))
                {
                    OnPropertyChanging("ASNID", _aSNID, "_aSNID");
                    _aSNID = value;
                    OnPropertyChanged("ASNID");
                }
            }
        }

        public int? PODOriginalSeqNo
        {
            get { return _pODOriginalSeqNo; }
            set
            {
                if (!Equals(_pODOriginalSeqNo, value))
                {
                    OnPropertyChanging("PODOriginalSeqNo", _pODOriginalSeqNo, "_pODOriginalSeqNo");
                    _pODOriginalSeqNo = value;
                    OnPropertyChanged("PODOriginalSeqNo");
                }
            }
        }

        public int? Quantity
        {
            get { return _quantity; }
            set
            {
                if (!Equals(_quantity, value))
                {
                    OnPropertyChanging("Quantity", _quantity, "_quantity");
                    _quantity = value;
                    OnPropertyChanged("Quantity");
                }
            }
        }

        public decimal? UnitCost
        {
            get { return _unitCost; }
            set
            {
                if (!Equals(_unitCost, value))
                {
                    OnPropertyChanging("UnitCost", _unitCost, "_unitCost");
                    _unitCost = value;
                    OnPropertyChanged("UnitCost");
                }
            }
        }

        public string ScanCode
        {
            get { return _scanCode; }
            set
            {
                if (!Equals(_scanCode, value))
                {
                    OnPropertyChanging("ScanCode", _scanCode, "_scanCode");
                    _scanCode = value;
                    OnPropertyChanged("ScanCode");
                }
            }
        }

        public byte? CurrentStatus
        {
            get { return _currentStatus; }
            set
            {
                if (!Equals(_currentStatus, value))
                {
                    OnPropertyChanging("CurrentStatus", _currentStatus, "_currentStatus");
                    _currentStatus = value;
                    OnPropertyChanged("CurrentStatus");
                }
            }
        }


        /// <summary>The quantity set to receive from this line (none: not to be received).</summary>
        public int? RecdQuantity
        {
            get { return _recdQuantity; }
            set
            {
                if (!Equals(_recdQuantity, value))
                {
                    OnPropertyChanging("RecdQuantity", _recdQuantity, "_recdQuantity");
                    _recdQuantity = value;
                    OnPropertyChanged("RecdQuantity");
                }
            }
        }

        /// <summary>The purchase order line this line ships.</summary>
        public PODETAIL PODetailObject
        {
            // Each read calls PODETAIL.Get again and nothing is kept here; a line with no
            // PODOriginalSeqNo returns null without a lookup.
            get { return _pODOriginalSeqNo.HasValue ? PODETAIL.Get(_pODOriginalSeqNo.Value) : null; }
        }

        public bool IsStatus(ASNDetailStatus status)
        {
            // A null status is read as 0. With CurrentStatus null, IsStatus is true for a status
            // whose byte value is 0 and false for one whose value is 2.
            return _currentStatus.GetValueOrDefault() == (byte)status;
        }

        /// <summary>Sets the quantity to receive (null clears it), saving the line when save.</summary>
        public void AdjustReceiveQuantity(int? quantity, bool save)
        {
            // If the quantity is unchanged the setter raises no events. Save then runs only when
            // save is true and IsDirty is set, which edits made before this call can also cause.
            RecdQuantity = quantity;
            if (save && IsDirty)
                Save();
        }

        protected ASNDETAIL() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _aSNDetailID;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_aSNDetailID";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                // Any member name without a case throws, so a mapped member must get a case here
                // and in the setter.
                switch (memberName)
                {
                    case "_aSNDetailID": return _aSNDetailID;
                    case "_aSNID": return _aSNID;
                    case "_pODOriginalSeqNo": return _pODOriginalSeqNo;
                    case "_quantity": return _quantity;
                    case "_unitCost": return _unitCost;
                    case "_scanCode": return _scanCode;
                    case "_currentStatus": return _currentStatus;
                    case "_recdQuantity": return _recdQuantity;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null column value is skipped and the field keeps its default:
                // null for the nullables and the string, 0 for the ID.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // Convert accepts whatever numeric type the reader returns. Outside loading, a
                    // null here becomes 0, because Convert.ToInt32 of null returns 0.
                    case "_aSNDetailID": _aSNDetailID = Convert.ToInt32(value); break;
                    case "_aSNID": _aSNID = value == null ? (int?)null : Convert.ToInt32(value); break;
                    case "_pODOriginalSeqNo": _pODOriginalSeqNo = value == null ? (int?)null : Convert.ToInt32(value); break;
                    case "_quantity": _quantity = value == null ? (int?)null : Convert.ToInt32(value); break;
                    case "_unitCost": _unitCost = value == null ? (decimal?)null : Convert.ToDecimal(value); break;
                    case "_scanCode": _scanCode = (string)value; break;
                    // Convert.ToByte throws OverflowException for values outside 0 to 255.
                    case "_currentStatus": _currentStatus = value == null ? (byte?)null : Convert.ToByte(value); break;
                    case "_recdQuantity": _recdQuantity = value == null ? (int?)null : Convert.ToInt32(value); break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(ASNDETAIL other)
        {
            // Orders lines by ASNDetailID; other must not be null.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_aSNDetailID, other._aSNDetailID);
        }
    }
}
