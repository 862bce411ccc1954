/*
 * Maps one row of the ASN table onto a CSLA/Wilson business object. Each property setter raises
 * change notifications only when the value really changes, and the string-keyed IObjectHelper
 * indexer lets the mapper read and write the backing fields directly while loading. The related
 * ASNDETAIL lines are looked up through ASNID, both as a list and as an open-line check. A static
 * helper builds an IN filter over several notice IDs, and the two byte enums give the values of
 * RecordType and of a line's CurrentStatus.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// An advance shipping notice (table ASN): a vendor's notice of what a shipment carries, found by its packing list number.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class ASN : PersistBase<ASN>, Wilson.ORMapper.IObjectHelper, IComparable<ASN>
    {
        private int _aSNID;
        private byte? _recordType;
        private int? _packingListNumber;
        private string _vendorNumber;

        public int ASNID
        {
            get { return _aSNID; }
            set
            {
                // Equals works for both the int and the nullable fields, so setting the same value
                // again raises neither change event.
                if (!Equals(_aSNID, value))
                {
                    // The old value and the backing field name are passed so the base class can
                    // track the change against the field the mapper knows.
                    OnPropertyChanging("ASNID", _aSNID, "_aSNID");
                    _aSNID = value;
                    OnPropertyChanged("ASNID");
                }
            }
        }

        public byte? RecordType
        {
            get { return _recordType; }
            set
            {
                if (!Equals(_recordType, value))
                {
                    OnPropertyChanging("RecordType", _recordType, "_recordType");
                    _recordType = value;
                    OnPropertyChanged("RecordType");
                }
            }
        }

        public int? PackingListNumber
        {
            get { return _packingListNumber; }
            set
            {
                if (!Equals(_packingListNumber, value))
                {
                    OnPropertyChanging("PackingListNumber", _packingListNumber, "_packingListNumber");
                    _packingListNumber = value;
                    OnPropertyChanged("PackingListNumber");
                }
            }
        }

        public string VendorNumber
        {
            get { return _vendorNumber; }
            set
            {
                if (!Equals(_vendorNumber, value))
                {
                    OnPropertyChanging("VendorNumber", _vendorNumber, "_vendorNumber");
                    _vendorNumber = value;
                    OnPropertyChanged("VendorNumber");
                }
            }
        }

        /// <summary>The notice's lines.</summary>
        [Browsable(false)]
        public System.Collections.Generic.IEnumerable<ASNDETAIL> ASNDetailList
        {
            // Runs the ASNDETAIL query on every read, keyed by this notice's _aSNID; nothing is
            // cached here.
            get { return WORMapperBusinessBase<ASNDETAIL>.GetList("ASNID = {0}", "ASNDetailID", _aSNID); }
        }

        /// <summary>Whether any of the notice's lines is still open.</summary>
        [Browsable(false)]
        public bool OpenASNRecords
        {
            // The status is cast to byte to match the byte-backed ASNDetailStatus enum; the notice
            // counts as open if at least one line is Open.
            get { return WORMapperBusinessBase<ASNDETAIL>.Count("ASNID = {0} AND CurrentStatus = {1}", _aSNID, (byte)ASNDetailStatus.Open) > 0; }
        }

        /// <summary>
        /// Being protected, this constructor keeps callers outside the class hierarchy on the
        /// factory methods.
        /// </summary>
        protected ASN() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _aSNID;
        }

        protected override string GetPrimaryKeyMember()
        {
            // This must match the "_aSNID" case in the indexer below, because the mapper reaches
            // the key through that name.
            return "_aSNID";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_aSNID": return _aSNID;
                    case "_recordType": return _recordType;
                    case "_packingListNumber": return _packingListNumber;
                    case "_vendorNumber": return _vendorNumber;
                    // Any field name without a case here throws, so a new mapped field needs a
                    // case in both get and set.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null read while loading is skipped, so the field keeps its default; outside
                // loading, a null _aSNID becomes 0 through Convert.ToInt32.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_aSNID": _aSNID = Convert.ToInt32(value); break;
                    // Nullable fields keep null as null instead of converting it to 0.
                    case "_recordType": _recordType = value == null ? (byte?)null : Convert.ToByte(value); break;
                    case "_packingListNumber": _packingListNumber = value == null ? (int?)null : Convert.ToInt32(value); break;
                    case "_vendorNumber": _vendorNumber = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// The filter "fieldName IN (...)" over the given notice IDs, each one a parameter; empty
        /// with no IDs.
        /// </summary>
        public static SQLFilterBuilder GetASNListFilter(System.Collections.Generic.List<int> asnIds, string fieldName)
        {
            SQLFilterBuilder builder = new SQLFilterBuilder();
            if (asnIds.Count == 0)
                return builder;
            builder.Append(fieldName + " IN (");
            for (int i = 0; i < asnIds.Count; i++)
            {
                // A comma goes before every ID except the first, so IDs 3 and 7 with field "ASNID"
                // give "ASNID IN (3,7)".
                if (i > 0) builder.Append(",");
                builder.AppendFormat("{0}", asnIds[i]);
            }
            builder.Append(")");
            return builder;
        }

        public int CompareTo(ASN other)
        {
            // Notices sort by ASNID alone, in ascending order.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_aSNID, other._aSNID);
        }
    }
}

namespace ValviVik.CribMaster.Data
{
    /// <summary>What the lines of a shipping notice refer to.</summary>
    public enum ASNRecordType : byte
    {
        /// <summary>
        /// The values fit RecordType, which is stored as a byte.
        /// </summary>
        PODetail = 0,
        Transfer = 1,
    }

    /// <summary>The state of a shipping notice line.</summary>
    public enum ASNDetailStatus : byte
    {
        Open = 0,
        Received = 1,
        Cancelled = 2,
    }
}
