using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A lot of an item.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class LotNumber : PersistBase<LotNumber>, Wilson.ORMapper.IObjectHelper, IComparable<LotNumber>
    {
        #region fields
        private int _lotNo;
        private string _lotNumberMember;
        private bool _lotInactive;
        private string _lotItemNumber;
        private DateTime? _lotExpirationDate;
        private int? _lotTotalQuantity;
        private string _lotComments;
        private DateTime? _lotCreationDate;
        [NonSerialized]
        private INVENTRY _item;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        [DisplayColumn("No.", -1)]
        public int LotNo
        {
            get { return _lotNo; }
            set
            {
                if (!(_lotNo == value))
                {
                    OnPropertyChanging("LotNo", _lotNo, "_lotNo");
                    _lotNo = value;
                    OnPropertyChanged("LotNo");
                }
            }
        }

        [DisplayColumn("Lot Number", 0)]
        public string LotNumberMember
        {
            get { return _lotNumberMember; }
            set
            {
                if (!(_lotNumberMember == value))
                {
                    OnPropertyChanging("LotNumberMember", _lotNumberMember, "_lotNumberMember");
                    _lotNumberMember = value;
                    OnPropertyChanged("LotNumberMember");
                }
            }
        }

        [DisplayColumn("Lot Inactive", -1)]
        public bool LotInactive
        {
            get { return _lotInactive; }
            set
            {
                if (!(_lotInactive == value))
                {
                    OnPropertyChanging("LotInactive", _lotInactive, "_lotInactive");
                    _lotInactive = value;
                    OnPropertyChanged("LotInactive");
                }
            }
        }

        [DisplayColumn("Item Number", 1)]
        public string LotItemNumber
        {
            get { return _lotItemNumber; }
            set
            {
                if (!(_lotItemNumber == value))
                {
                    OnPropertyChanging("LotItemNumber", _lotItemNumber, "_lotItemNumber");
                    _lotItemNumber = value;
                    OnPropertyChanged("LotItemNumber");
                }
            }
        }

        [DisplayColumn("Expiration Date", 4)]
        public DateTime? LotExpirationDate
        {
            get { return _lotExpirationDate; }
            set
            {
                if (!(System.Object.Equals(_lotExpirationDate, value)))
                {
                    OnPropertyChanging("LotExpirationDate", _lotExpirationDate, "_lotExpirationDate");
                    _lotExpirationDate = value;
                    OnPropertyChanged("LotExpirationDate");
                }
            }
        }

        #endregion

        /// <summary>How many of the lot's item are in stock as this lot.</summary>
        [DisplayColumn("Quantity", 3)]
        public int? LotTotalQuantity
        {
            get { return _lotTotalQuantity; }
            set
            {
                if (!Equals(_lotTotalQuantity, value))
                {
                    OnPropertyChanging("LotTotalQuantity", _lotTotalQuantity, "_lotTotalQuantity");
                    _lotTotalQuantity = value;
                    OnPropertyChanged("LotTotalQuantity");
                }
            }
        }

        [DisplayColumn("Comments", 7)]
        public string LotComments
        {
            get { return _lotComments; }
            set
            {
                if (!(_lotComments == value))
                {
                    OnPropertyChanging("LotComments", _lotComments, "_lotComments");
                    _lotComments = value;
                    OnPropertyChanged("LotComments");
                }
            }
        }

        /// <summary>When the lot was added (set as it is created).</summary>
        [DisplayColumn("Date Added", 5)]
        public DateTime? LotCreationDate
        {
            get { return _lotCreationDate; }
            set
            {
                if (!Equals(_lotCreationDate, value))
                {
                    OnPropertyChanging("LotCreationDate", _lotCreationDate, "_lotCreationDate");
                    _lotCreationDate = value;
                    OnPropertyChanged("LotCreationDate");
                }
            }
        }

        /// <summary>The date of the lot's last transaction, none before its first.</summary>
        [DisplayColumn("Last Transaction", 6)]
        public DateTime? LotLastTransDate
        {
            get
            {
                TRANS last = IsNew ? null : WORMapperBusinessBase<TRANS>.GetFirst("LotNo = {0}", "Transdate DESC", _lotNo);
                return last == null ? null : last.Transdate;
            }
        }

        /// <summary>The description of the lot's item.</summary>
        [DisplayColumn("Description1", 2)]
        public string Description1
        {
            get
            {
                if (_item == null || _item.ItemNumber != _lotItemNumber)
                    _item = string.IsNullOrEmpty(_lotItemNumber) ? null : INVENTRY.Get(_lotItemNumber);
                return _item == null ? string.Empty : _item.Description1;
            }
        }

        private static Csla.PropertyInfo<WORMapperBusinessListBase<TRANS>> TransactionListProperty =
            RegisterProperty<WORMapperBusinessListBase<TRANS>>(new Csla.PropertyInfo<WORMapperBusinessListBase<TRANS>>("TransactionList"));

        /// <summary>The lot's transactions (TRANS rows holding its LotNo).</summary>
        [Browsable(false)]
        public WORMapperBusinessListBase<TRANS> TransactionList
        {
            get { return GetRelatedChildList<TRANS>(TransactionListProperty, "LotNo"); }
        }

        private static Csla.PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty =
            RegisterProperty<WORMapperBusinessListBase<LinkedFiles>>(new Csla.PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));

        /// <summary>The lot's linked files (the lot page's Links tab).</summary>
        [Browsable(false)]
        public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
        {
            get { return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty, "KeyName"); }
        }

        /// <summary>
        /// The LinkedFiles.TableType of a lot's linked files (one the other tables' types leave free); it
        /// must agree with the TableType=15 of the integrity rule.
        /// </summary>
        public int LinkedTableType
        {
            get { return 15; }
        }

        /// <summary>
        /// The lot's transactions are the TRANS rows holding its LotNo (kept when the lot goes); its
        /// linked files the LinkedFiles rows of table type 15 keyed by it.
        /// </summary>
        protected override void AddReferentialIntegrityRules()
        {
            IMPLEMENT_RELATEDTABLEEX("TRANS", "LotNo", Csla.WORMapper.Util.IntegrityRule.Ignore);
            IMPLEMENT_RELATEDTABLEEX("LinkedFiles", "KeyName\nTableType=15", Csla.WORMapper.Util.IntegrityRule.Delete | Csla.WORMapper.Util.IntegrityRule.Cascade | Csla.WORMapper.Util.IntegrityRule.StringKey);
        }

        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();
            LotCreationDate = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;
        }

        /// <summary>
        /// One lot per bin holds for the lot's item when no bin of the item that holds stock is
        /// without a lot number.
        /// </summary>
        public bool IsOneLotperBin()
        {
            return WORMapperBusinessBase<STATION>.Count("Item = {0} AND BinQuantity > 0 AND (StationLotNo IS NULL OR StationLotNo = 0)", _lotItemNumber) == 0;
        }

        /// <summary>
        /// What a transaction type does to the stock of its lot: TypeDescription is the type
        /// (empty for a type that moves no lot stock) and Sign +1 when it brings stock in, -1 when
        /// it takes stock out.
        /// </summary>
        public class LotTransInfo
        {
            internal LotTransInfo(string typeDescription, int sign)
            {
                TypeDescription = typeDescription;
                Sign = sign;
            }

            public string TypeDescription { get; private set; }
            public int Sign { get; private set; }
        }

        public static LotTransInfo GetLotTransInfo(string typeDescription)
        {
            switch (typeDescription)
            {
                case "ISSUE":
                case "ISSRT":
                    return new LotTransInfo(typeDescription, -1);
                case "RETURN":
                case "RETUR":
                case "RETNE":
                case "RECVE":
                    return new LotTransInfo(typeDescription, 1);
                default:
                    return new LotTransInfo(string.Empty, 0);
            }
        }

        /// <summary>The lot's quantity under one lot per bin: the quantities of the bins holding this lot.</summary>
        public int RecalcOneLotperBinQuantity()
        {
            int total = 0;
            foreach (STATION bin in WORMapperBusinessBase<STATION>.GetList("Item = {0} AND StationLotNo = {1}", "CribBin", _lotItemNumber, _lotNo))
                total += bin.BinQuantity ?? 0;
            return total;
        }

        protected LotNumber() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _lotNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_lotNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_lotNo": return _lotNo;
                    case "_lotNumberMember": return _lotNumberMember;
                    case "_lotInactive": return _lotInactive;
                    case "_lotItemNumber": return _lotItemNumber;
                    case "_lotExpirationDate": return _lotExpirationDate;
                    case "_lotTotalQuantity": return _lotTotalQuantity;
                    case "_lotComments": return _lotComments;
                    case "_lotCreationDate": return _lotCreationDate;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_lotNo": _lotNo = (int)value; break;
                    case "_lotNumberMember": _lotNumberMember = (string)value; break;
                    case "_lotInactive": _lotInactive = (bool)value; break;
                    case "_lotItemNumber": _lotItemNumber = (string)value; break;
                    case "_lotExpirationDate": _lotExpirationDate = (DateTime?)value; break;
                    case "_lotTotalQuantity": _lotTotalQuantity = value == null ? (int?)null : Convert.ToInt32(value); break;
                    case "_lotComments": _lotComments = (string)value; break;
                    case "_lotCreationDate": _lotCreationDate = (DateTime?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(LotNumber other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_lotNo, other._lotNo);
        }
    }
}
