using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A component of a kit (table KIT: the kit item, a component item and its quantity).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class KIT : PersistBase<KIT>, ValviVik.CribMaster.Util.ISequence, Wilson.ORMapper.IObjectHelper, IComparable<KIT>
    {
        #region fields
        private int _kITSEQUENCE;
        private string _kITNUMBER;
        private string _iTEMNUMBER;
        private short? _qUANTITY;
        // Stamped by PersistBase.SaveAuditData: KIT is audited (TableAudit).
        private DateTime? _kitAdddate;
        private string _kitAdduid;
        private DateTime? _kitUpdatedate;
        private string _kitUpdateuid;
        #endregion

        #region Public Properties
        [DataObjectField(true, false)]
        [DisplayColumn("Sequence", -1)]
        public int KITSEQUENCE
        {
            get { return _kITSEQUENCE; }
            set
            {
                if (!(_kITSEQUENCE == value))
                {
                    OnPropertyChanging("KITSEQUENCE", _kITSEQUENCE, "_kITSEQUENCE");
                    _kITSEQUENCE = value;
                    OnPropertyChanged("KITSEQUENCE");
                }
            }
        }

        public string KITNUMBER
        {
            get { return _kITNUMBER; }
            set
            {
                if (!(_kITNUMBER == value))
                {
                    OnPropertyChanging("KITNUMBER", _kITNUMBER, "_kITNUMBER");
                    _kITNUMBER = value;
                    OnPropertyChanged("KITNUMBER");
                }
            }
        }

        public string ITEMNUMBER
        {
            get { return _iTEMNUMBER; }
            set
            {
                if (!(_iTEMNUMBER == value))
                {
                    OnPropertyChanging("ITEMNUMBER", _iTEMNUMBER, "_iTEMNUMBER");
                    _iTEMNUMBER = value;
                    OnPropertyChanged("ITEMNUMBER");
                }
            }
        }

        public short? QUANTITY
        {
            get { return _qUANTITY; }
            set
            {
                if (!(System.Object.Equals(_qUANTITY, value)))
                {
                    OnPropertyChanging("QUANTITY", _qUANTITY, "_qUANTITY");
                    _qUANTITY = value;
                    OnPropertyChanged("QUANTITY");
                }
            }
        }

        #endregion

        protected KIT() { /* require use of factory methods */ }

        [DisplayColumn("Item Number", 0)]
        public string ItemNumber
        {
            get { return ITEMNUMBER; }
            set { ITEMNUMBER = value; }
        }

        [DisplayColumn("Quantity", 2)]
        public short? Quantity
        {
            get { return QUANTITY; }
            set { QUANTITY = value; }
        }

        [DisplayColumn("Kit Number", -1)]
        public string KitNumber
        {
            get { return KITNUMBER; }
            set { KITNUMBER = value; }
        }

        [NonSerialized]
        private INVENTRY _item;

        /// <summary>
        /// The component's item.
        /// </summary>
        private INVENTRY ItemObject
        {
            get
            {
                if (_item == null || _item.ItemNumber != ITEMNUMBER)
                    _item = INVENTRY.Get(ITEMNUMBER);
                return _item;
            }
        }

        [DisplayColumn("Description", 1)]
        public string Description1
        {
            get { return ItemObject == null ? string.Empty : ItemObject.Description1; }
        }

        [DisplayColumn("Serialized", -1)]
        public bool IsSerialized
        {
            get { return ItemObject != null && ItemObject.IsSerialized; }
        }

        int ValviVik.CribMaster.Util.ISequence.Sequence
        {
            get { return KITSEQUENCE; }
            set { KITSEQUENCE = value; }
        }

        /// <summary>
        /// A new component with this one's item and quantity.
        /// </summary>
        public KIT GetCopy()
        {
            KIT copy = CreateChild();
            copy.ITEMNUMBER = ITEMNUMBER;
            copy.QUANTITY = QUANTITY;
            return copy;
        }

        /// <summary>
        /// A changed component of a kit makes the assembled kits need verification.
        /// </summary>
        public bool IsChangeVerificationRequired()
        {
            return IsNew || IsDeleted || IsDirty;
        }

        /// <summary>
        /// Sets the assembly status of every serial of the kit item.
        /// </summary>
        public static void SetAssemblyStatusForKit(TransactionContext transaction, string kitItemNumber, ItemSerial.AssemblyStatuses status)
        {
            transaction.ExecuteCommand("UPDATE ITEMSERIAL SET ASSEMBLYSTATUS = {0} WHERE ITEMNUMBER = {1}", (byte)status, kitItemNumber);
        }

        /// <summary>How many serial IDs of a component item the kit serial ID holds.</summary>
        public static int GetSerializedQuantity(string kitSerialId, string componentItemNumber)
        {
            System.Data.DataTable rows = SQLCommandDataTableParams.Execute(
                "SELECT COUNT(*) FROM ItemSerial WHERE ParentID = {0} AND ItemNumber = {1}", "Base", kitSerialId, componentItemNumber);
            return rows.Rows.Count == 0 ? 0 : Convert.ToInt32(rows.Rows[0][0]);
        }

        /// <summary>How many of a component item the kit item's bill of materials calls for.</summary>
        public static int GetBOMQuantity(string kitItemNumber, string componentItemNumber)
        {
            System.Data.DataTable rows = SQLCommandDataTableParams.Execute(
                "SELECT SUM(QUANTITY) FROM KIT WHERE KITNUMBER = {0} AND ITEMNUMBER = {1}", "Base", kitItemNumber, componentItemNumber);
            return rows.Rows.Count == 0 || rows.Rows[0][0] == DBNull.Value ? 0 : Convert.ToInt32(rows.Rows[0][0]);
        }

        /// <summary>
        /// The user-defined values of the kit line (ExtendUserData of an item record, keyed by the
        /// kit and the component item); null when it has none.
        /// </summary>
        public ExtendUserData ExtendUserDataObject
        {
            get { return WORMapperBusinessBase<ExtendUserData>.GetFirst("TableType = 0 AND UDKEY1 = {0} AND UDKEY2 = {1}", "UDKEY1", KITNUMBER, ItemNumber); }
        }

        /// <summary>The key of the row (KITSEQUENCE).</summary>
        [DisplayColumn("ID", -1)]
        public int Id
        {
            get { return _kITSEQUENCE; }
        }

        /// <summary>The audit stamps' users (the mapping's KitAdduid and KitUpdateuid, read by their columns' length rules).</summary>
        public string KitAdduid
        {
            get { return _kitAdduid; }
        }

        public string KitUpdateuid
        {
            get { return _kitUpdateuid; }
        }

        public override object GetPrimaryKeyValue()
        {
            return _kITSEQUENCE;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_kITSEQUENCE";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_kITSEQUENCE": return _kITSEQUENCE;
                    case "_kITNUMBER": return _kITNUMBER;
                    case "_iTEMNUMBER": return _iTEMNUMBER;
                    case "_qUANTITY": return _qUANTITY;
                    case "_kitAdddate": return _kitAdddate;
                    case "_kitAdduid": return _kitAdduid;
                    case "_kitUpdatedate": return _kitUpdatedate;
                    case "_kitUpdateuid": return _kitUpdateuid;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_kITSEQUENCE": _kITSEQUENCE = (int)value; break;
                    case "_kITNUMBER": _kITNUMBER = (string)value; break;
                    case "_iTEMNUMBER": _iTEMNUMBER = (string)value; break;
                    case "_qUANTITY": _qUANTITY = (short?)value; break;
                    case "_kitAdddate": _kitAdddate = (DateTime?)value; break;
                    case "_kitAdduid": _kitAdduid = (string)value; break;
                    case "_kitUpdatedate": _kitUpdatedate = (DateTime?)value; break;
                    case "_kitUpdateuid": _kitUpdateuid = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(KIT other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_kITSEQUENCE, other._kITSEQUENCE);
        }
    }
}
