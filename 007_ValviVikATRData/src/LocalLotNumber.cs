/*
 * Keeps a local, persisted copy of CribMaster LotNumber records, keyed by the integer LotNo.
 * MatchRecord is the sync entry point: it fetches the local row by LotNo, builds it through Create
 * or refreshes it through MatchInfo, and saves it when valid. Property setters report each real
 * change through OnPropertyChanging and OnPropertyChanged. The IObjectHelper indexer lets the
 * mapper read and write the private fields by name without those notifications.
 */
using System.ComponentModel;
using Csla.WORMapper;
using Wilson.ORMapper;

using ValviVik.ATR.Data.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.ATR.Data
{
    [System.Serializable]
    [Csla.WORMapper.ForceLocal]
    [DataObject(true)]
    public class LocalLotNumber : PersistBase<LocalLotNumber>, Wilson.ORMapper.IObjectHelper, System.IComparable<LocalLotNumber>
    {
        /// <summary>
        /// Deleting a lot number removes no dependent records first; the override is empty.
        /// </summary>
        public override void DeleteReferences(TransactionContext transaction)
        {
        }

        #region Static Methods
        /// <summary>
        /// Builds a new, unsaved instance from a CribMaster lot; the caller, such as MatchRecord,
        /// decides whether to save it.
        /// </summary>
        public static LocalLotNumber Create(ValviVik.CribMaster.Data.LotNumber src)
        {
            LocalLotNumber ln = WORMapperBusinessBase<LocalLotNumber>.Create();
            ln.LotNo = src.LotNo;
            MatchInfo(ln, src);
            return ln;
        }

        /// <summary>
        /// Copies all five mapped fields, including the key LotNo, from the CribMaster lot passed
        /// as target onto the local record passed as src.
        /// </summary>
        public static void MatchInfo(LocalLotNumber src, ValviVik.CribMaster.Data.LotNumber target)
        {
            src.LotNo = target.LotNo;
            src.LotItemNumber = target.LotItemNumber;
            src.LotNumberMember = target.LotNumberMember;
            src.LotExpirationDate = target.LotExpirationDate;
            src.LotInactive = target.LotInactive;
        }

        /// <summary>
        /// Upserts the local copy of a CribMaster lot: a row with the same LotNo is refreshed in
        /// place, otherwise a new one is built. It is saved only when IsValid holds, and an invalid
        /// record comes back unsaved, so callers should not assume it was persisted.
        /// </summary>
        public static LocalLotNumber MatchRecord(ValviVik.CribMaster.Data.LotNumber src)
        {
            LocalLotNumber ln = LocalLotNumber.Get(src.LotNo);
            if (ln == null)
            {
                ln = LocalLotNumber.Create(src);
            }
            else
            {
                LocalLotNumber.MatchInfo(ln, src);
            }

            if (ln.IsValid)
            {
                // Save returns the instance to keep using, so its result replaces ln before being
                // returned.
                ln = ln.Save();
            }

            return ln;
        }
        #endregion


        #region Members

        private int _lotNo;
        /// <summary>
        /// DataObjectField(true, true) marks LotNo as primary key and identity for data-bound
        /// designers; the internal setter keeps other assemblies from reassigning the key.
        /// </summary>
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        public int LotNo
        {
            get { return _lotNo; }
            internal set
            {
                if (_lotNo != value)
                {
                    OnPropertyChanging("LotNo", _lotNo, nameof(_lotNo));
                    _lotNo = value;
                    OnPropertyChanged(nameof(LotNo));
                }
            }
        }


        private string _lotItemNumber;

        public string LotItemNumber
        {
            get { return _lotItemNumber; }

            set
            {
                if (_lotItemNumber != value)
                {
                    OnPropertyChanging("LotItemNumber", _lotItemNumber, nameof(_lotItemNumber));
                    _lotItemNumber = value;
                    OnPropertyChanged(nameof(LotItemNumber));
                }
            }
        }


        private string _lotNumberMember;

        public string LotNumberMember
        {
            get { return _lotNumberMember; }

            set
            {
                if (_lotNumberMember != value)
                {
                    OnPropertyChanging("LotNumberMember", _lotNumberMember, nameof(_lotNumberMember));
                    _lotNumberMember = value;
                    OnPropertyChanged(nameof(LotNumberMember));
                }
            }
        }


        private System.DateTime? _lotExpirationDate;

        public System.DateTime? LotExpirationDate
        {
            get { return _lotExpirationDate; }

            set
            {
                if (_lotExpirationDate != value)
                {
                    OnPropertyChanging("LotExpirationDate", _lotExpirationDate, nameof(_lotExpirationDate));
                    _lotExpirationDate = value;
                    // The stored value is normalized in place through the ref after the change
                    // check, so the comparison above sees the value as passed in.
                    Utilities.StripMilliseconds(ref _lotExpirationDate);
                    OnPropertyChanged(nameof(LotExpirationDate));
                }
            }
        }


        private bool _lotInactive;

        public bool LotInactive
        {
            get { return _lotInactive; }

            set
            {
                if (_lotInactive != value)
                {
                    OnPropertyChanging("LotInactive", _lotInactive, nameof(_lotInactive));
                    _lotInactive = value;
                    OnPropertyChanged(nameof(LotInactive));
                }
            }
        }

        #endregion

        #region Factory Methods

        protected LocalLotNumber()
        { /* require use of factory methods */ }

        public LocalLotNumber(bool startTracking) : base(startTracking)
        { }

        #endregion

        #region ORMapper Methods

        public override object GetPrimaryKeyValue()
        { return _lotNo; }

        protected override string GetPrimaryKeyMember()
        { return nameof(_lotNo); }

        /// <summary>
        /// Mapper access by private field name that assigns fields directly, bypassing the setters
        /// and their notifications; nameof keeps the keys in step with field renames, and unlisted
        /// names go to IObjectHelperUnknownGet or IObjectHelperUnknownSet.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case nameof(_lotNo): return _lotNo;
                    case nameof(_lotItemNumber): return _lotItemNumber;
                    case nameof(_lotNumberMember): return _lotNumberMember;
                    case nameof(_lotExpirationDate): return _lotExpirationDate;
                    case nameof(_lotInactive): return _lotInactive;
                    default:
                        return IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // During loading a null is ignored so fields keep their defaults; otherwise
                // unboxing null into _lotNo or _lotInactive would throw.
                if (value == null && IsLoading)
                { return; }
                switch (memberName)
                {
                    case nameof(_lotNo): _lotNo = (int)value; break;
                    case nameof(_lotItemNumber): _lotItemNumber = (string)value; break;
                    case nameof(_lotNumberMember): _lotNumberMember = (string)value; break;
                    case nameof(_lotExpirationDate): _lotExpirationDate = (System.DateTime?)value; break;
                    case nameof(_lotInactive): _lotInactive = (bool)value; break;
                    default:
                        IObjectHelperUnknownSet(memberName, value);
                        break;
                }
            }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by LotNo with explicit comparisons rather than subtraction, which could overflow;
        /// for example 5 against 9 yields -1.
        /// </summary>
        public int CompareTo(LocalLotNumber other)
        {
            return _lotNo == other._lotNo ?
                0 : _lotNo > other._lotNo ? 1 : -1;
        }

        #endregion
    }
}
