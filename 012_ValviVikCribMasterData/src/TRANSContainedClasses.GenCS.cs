/*
 * Column-mapped part of TRANS: one private field per column, wrapped by properties that raise
 * changing and changed notifications. Setters pass the old value and the field name to
 * OnPropertyChanging; these are the same name strings that TRANS.cs gives IsDirtyField when it
 * asks for pre-edit values. Loading goes through the IObjectHelper indexer instead, which writes
 * fields directly without notifications and skips null values. The key is _transnumber, and
 * TRANSDETAIL children are reached through a registered child-list property.
 */
using System;
using System.ComponentModel;
using ValviVik.CribMaster.Data;
using Csla;
using Csla.WORMapper;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Validation;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
	public partial class TRANS
    {

        #region ORMapping 

        /// <summary>
        /// Key column, marked as primary key and identity for data binding. GetPrimaryKeyValue
        /// returns it and CompareTo orders by it. Its setter is internal, which lets OnSave reset
        /// the XTRAN copy's number to 0.
        /// </summary>
        [ReadOnly(true)]
        [DataObjectField(true, true)]
        [ValviVik.CribMaster.Util.DisplayColumn("No.", 23)]

        public int Transnumber
        {
            get
            {
                return _transnumber;
            }
            internal set
            {
                // Every setter here follows this pattern. An equal value returns early with no
                // notification. OnPropertyChanging receives the old value and the field name
                // before the write, and OnPropertyChanged follows it.
                if (_transnumber != value)
                {
                    OnPropertyChanging("Transnumber", _transnumber, "_transnumber");
                    _transnumber = value;
                    OnPropertyChanged("Transnumber");
                }
            }
        }

        /// <summary>
        /// Written by SyncCribBinAndStationWithCrib as the two-digit crib number when Crib is below
        /// 100.
        /// </summary>
        [ReadOnly(true)]
        
        public string Station
        {
            get
            {
                return _station;
            }
            internal set
            {
                if (_station != value)
                {
                    OnPropertyChanging("Station", _station, "_station");
                    _station = value;
                    OnPropertyChanged("Station");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Bin property of TRANS
        /// </summary>

        [ReadOnly(true)]
        public string Bin
        {
            // Kept consistent with CribBin by the validation rules in TRANS.cs: changing Bin
            // rebuilds CribBin, and a changed CribBin overwrites Bin.
            get
            {
                return _bin;
            }
            internal set
            {
                if (_bin != value)
                {
                    OnPropertyChanging("Bin", _bin, "_bin");
                    _bin = value;
                    OnPropertyChanged("Bin");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Item property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Item", 6)]

        public string Item
        {
            // Key of the related INVENTRY record; Create copies it from the station.
            get
            {
                return _item;
            }
            internal set
            {
                if (_item != value)
                {
                    OnPropertyChanging("Item", _item, "_item");
                    _item = value;
                    OnPropertyChanged("Item");
                }
            }
        }

        /// <summary>
        /// Gets or sets the OldItem property of TRANS
        /// </summary>

        [ReadOnly(true)]
        public string OldItem
        {
            // On XTRAN records this holds the previous type description rather than an item, which
            // is why OnMissingForeignKey lets a dangling OldItem pass for that type.
            get
            {
                return _oldItem;
            }
            internal set
            {
                if (_oldItem != value)
                {
                    OnPropertyChanging("OldItem", _oldItem, "_oldItem");
                    _oldItem = value;
                    OnPropertyChanged("OldItem");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Employee property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Empl ID", 8)]

        public string Employee
        {
            // Set to the current user on create and on each XTRAN copy; EmployeeName resolves it
            // to a name.
            get
            {
                return _employee;
            }
            internal set
            {
                if (_employee != value)
                {
                    OnPropertyChanging("Employee", _employee, "_employee");
                    _employee = value;
                    OnPropertyChanged("Employee");
                }
            }
        }

        /// <summary>
        /// Gets or sets the User1 property of TRANS
        /// </summary>

        [ValviVik.CribMaster.Util.DisplayColumn("User1", -1)]
        public string User1
        {
            // User1 to User6 have public setters and are audited: changing one on the client
            // raises the XTRAN warning rule.
            get
            {
                return _user1;
            }
            set
            {
                if (_user1 != value)
                {
                    OnPropertyChanging("User1", _user1, "_user1");
                    _user1 = value;
                    OnPropertyChanged("User1");
                }
            }
        }

        /// <summary>
        /// Gets or sets the User3 property of TRANS
        /// </summary>

        [ValviVik.CribMaster.Util.DisplayColumn("User3", -1)]
        public string User3
        {
            get
            {
                return _user3;
            }
            set
            {
                if (_user3 != value)
                {
                    OnPropertyChanging("User3", _user3, "_user3");
                    _user3 = value;
                    OnPropertyChanged("User3");
                }
            }
        }

        /// <summary>
        /// Gets or sets the User2 property of TRANS
        /// </summary>

        [ValviVik.CribMaster.Util.DisplayColumn("User2", -1)]
        public string User2
        {
            get
            {
                return _user2;
            }
            set
            {
                if (_user2 != value)
                {
                    OnPropertyChanging("User2", _user2, "_user2");
                    _user2 = value;
                    OnPropertyChanged("User2");
                }
            }
        }

        /// <summary>
        /// Gets or sets the User4 property of TRANS
        /// </summary>

        [ValviVik.CribMaster.Util.DisplayColumn("User4", -1)]
        public string User4
        {
            get
            {
                return _user4;
            }
            set
            {
                if (_user4 != value)
                {
                    OnPropertyChanging("User4", _user4, "_user4");
                    _user4 = value;
                    OnPropertyChanged("User4");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Cost property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Cost", 5)]

        public decimal? Cost
        {
            // Changed by the NewPrice setter and recomputed in OnSave before an XTRAN is written.
            // OriginalPrice reads its pre-edit value under the "_cost" name passed below.
            get
            {
                return _cost;
            }
            internal set
            {
                if (_cost != value)
                {
                    OnPropertyChanging("Cost", _cost, "_cost");
                    _cost = value;
                    OnPropertyChanged("Cost");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Quantity property of TRANS
        /// </summary>

        [ValviVik.CribMaster.Util.DisplayColumn("Qty", 3)]
        public int? Quantity
        {
            // Public and audited. A value of null or 0 counts as 1 when NewPrice derives Cost and
            // when OriginalPrice divides by it.
            get
            {
                return _quantity;
            }
            set
            {
                if (_quantity != value)
                {
                    OnPropertyChanging("Quantity", _quantity, "_quantity");
                    _quantity = value;
                    OnPropertyChanged("Quantity");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Transdate property of TRANS
        /// </summary>

        [ValviVik.CribMaster.Util.DisplayColumn("Date", 11)]
        public DateTime? Transdate
        {
            get
            {
                return _transdate;
            }
            set
            {
                // The comparison uses the incoming value before milliseconds are stripped. A value
                // that differs only in milliseconds still enters this block, even though the
                // stored result may equal the old one.
                if (_transdate != value)
                {
                    OnPropertyChanging("Transdate", _transdate, "_transdate");
                    _transdate = value;
                    // Trims to whole seconds before notifying, so 10:15:30.250 is stored as
                    // 10:15:30. Listeners and OnTransDateChanged therefore see the trimmed value.
                    Utilities.StripMilliseconds(ref _transdate);
                    OnPropertyChanged("Transdate");
                    // Runs after the change notification, so Transtime is derived from the stored,
                    // trimmed date.
                    OnTransDateChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Transtime property of TRANS
        /// </summary>

        [ReadOnly(true)]
        
        public string Transtime
        {
            // Text such as "02:05PM" derived from Transdate, written by OnTransDateChanged and
            // Create.
            get
            {
                return _transtime;
            }
            internal set
            {
                if (_transtime != value)
                {
                    OnPropertyChanging("Transtime", _transtime, "_transtime");
                    _transtime = value;
                    OnPropertyChanged("Transtime");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Type property of TRANS
        /// </summary>

        [ReadOnly(true)]
        
        public string Type
        {
            get
            {
                return _type;
            }
            internal set
            {
                if (_type != value)
                {
                    OnPropertyChanging("Type", _type, "_type");
                    _type = value;
                    OnPropertyChanged("Type");
                }
            }
        }

        /// <summary>
        /// Gets or sets the TypeDescription property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Type", 1)]

        public string TypeDescription
        {
            // Compared with literal codes in TRANS.cs: "XTRAN", "COUNT", "ISSUE" and "ISSRT".
            // IsType compares it case-sensitively.
            get
            {
                return _typeDescription;
            }
            internal set
            {
                if (_typeDescription != value)
                {
                    OnPropertyChanging("TypeDescription", _typeDescription, "_typeDescription");
                    _typeDescription = value;
                    OnPropertyChanged("TypeDescription");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Binqty property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Bin Qty", 4)]

        public int? Binqty
        {
            // Bin quantity stored with the transaction. GetTrans reads it, and ReOrgTransOnCount
            // lowers it in the database for later rows of the same crib-bin.
            get
            {
                return _binqty;
            }
            internal set
            {
                if (_binqty != value)
                {
                    OnPropertyChanging("Binqty", _binqty, "_binqty");
                    _binqty = value;
                    OnPropertyChanged("Binqty");
                }
            }
        }

        /// <summary>
        /// Gets or sets the User5 property of TRANS
        /// </summary>

        [ValviVik.CribMaster.Util.DisplayColumn("User5", -1)]
        public string User5
        {
            get
            {
                return _user5;
            }
            set
            {
                if (_user5 != value)
                {
                    OnPropertyChanging("User5", _user5, "_user5");
                    _user5 = value;
                    OnPropertyChanged("User5");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SerialID property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Serial Id", 13)]
        
        public string SerialID
        {
            get
            {
                return _serialID;
            }
            internal set
            {
                if (_serialID != value)
                {
                    OnPropertyChanging("SerialID", _serialID, "_serialID");
                    _serialID = value;
                    OnPropertyChanged("SerialID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the User6 property of TRANS
        /// </summary>

        [ValviVik.CribMaster.Util.DisplayColumn("User6", -1)]
        public string User6
        {
            get
            {
                return _user6;
            }
            set
            {
                if (_user6 != value)
                {
                    OnPropertyChanging("User6", _user6, "_user6");
                    _user6 = value;
                    OnPropertyChanged("User6");
                }
            }
        }

        /// <summary>
        /// Gets or sets the RelatedKey property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Related Key", -1)]
        
        public string RelatedKey
        {
            get
            {
                return _relatedKey;
            }
            internal set
            {
                if (_relatedKey != value)
                {
                    OnPropertyChanging("RelatedKey", _relatedKey, "_relatedKey");
                    _relatedKey = value;
                    OnPropertyChanged("RelatedKey");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Status property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Status", -1)]

        public short? Status
        {
            // Holds one of the TRANS_STATUS_* codes. With 2, GetTrans treats the quantity as 0;
            // with 1, IsActiveRecord reports the record as inactive.
            get
            {
                return _status;
            }
            internal set
            {
                if (_status != value)
                {
                    OnPropertyChanging("Status", _status, "_status");
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CribBin property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Crib-Bin", 2)]
        
        public string CribBin
        {
            // Key of the related STATION and the column that every date lookup in TRANS.cs filters
            // on.
            get
            {
                return _cribBin;
            }
            internal set
            {
                if (_cribBin != value)
                {
                    OnPropertyChanging("CribBin", _cribBin, "_cribBin");
                    _cribBin = value;
                    OnPropertyChanged("CribBin");
                }
            }
        }

        /// <summary>
        /// Gets or sets the BatchId property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Batch", 19)]
        
        public int? BatchId
        {
            // Assigned by UpdateAndSetBatchId; on an XTRAN copy it holds the number of the
            // transaction whose original values it records.
            get
            {
                return _batchId;
            }
            internal set
            {
                if (_batchId != value)
                {
                    OnPropertyChanging("BatchId", _batchId, "_batchId");
                    _batchId = value;
                    OnPropertyChanged("BatchId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the IssuedTo property of TRANS
        /// </summary>

        [ValviVik.CribMaster.Util.DisplayColumn("Issued To ID", 9)]
        public string IssuedTo
        {
            // Public setter; IssuedToName resolves it to an employee name.
            get
            {
                return _issuedTo;
            }
            set
            {
                if (_issuedTo != value)
                {
                    OnPropertyChanging("IssuedTo", _issuedTo, "_issuedTo");
                    _issuedTo = value;
                    OnPropertyChanged("IssuedTo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Consignment property of TRANS
        /// </summary>

        public int? Consignment
        {
            // Audited. Create stores 1 for consignment stations and 0 otherwise.
            get
            {
                return _consignment;
            }
            set
            {
                if (_consignment != value)
                {
                    OnPropertyChanging("Consignment", _consignment, "_consignment");
                    _consignment = value;
                    OnPropertyChanged("Consignment");
                }
            }
        }

        /// <summary>
        /// Gets or sets the OtherCribBin property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Other Crib-Bin", 17)]

        public string OtherCribBin
        {
            // When set, CribBinRequired no longer demands CribBin. A value that
            // STATION.IsTrackingBin accepts may also be missing from its referenced table.
            get
            {
                return _otherCribBin;
            }
            internal set
            {
                if (_otherCribBin != value)
                {
                    OnPropertyChanging("OtherCribBin", _otherCribBin, "_otherCribBin");
                    _otherCribBin = value;
                    OnPropertyChanged("OtherCribBin");
                }
            }
        }

        /// <summary>
        /// Gets or sets the WONo property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("WO Seq", 18)]
        
        public int? WONo
        {
            get
            {
                return _wONo;
            }
            internal set
            {
                if (_wONo != value)
                {
                    OnPropertyChanging("WONo", _wONo, "_wONo");
                    _wONo = value;
                    OnPropertyChanged("WONo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the TransUsage property of TRANS
        /// </summary>

        public int? TransUsage
        {
            // Public and audited by the XTRAN warning rule.
            get
            {
                return _transUsage;
            }
            set
            {
                if (_transUsage != value)
                {
                    OnPropertyChanging("TransUsage", _transUsage, "_transUsage");
                    _transUsage = value;
                    OnPropertyChanged("TransUsage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the RepairCalCycle property of TRANS
        /// </summary>

        [ReadOnly(true)]
        
        public short? RepairCalCycle
        {
            get
            {
                return _repairCalCycle;
            }
            internal set
            {
                if (_repairCalCycle != value)
                {
                    OnPropertyChanging("RepairCalCycle", _repairCalCycle, "_repairCalCycle");
                    _repairCalCycle = value;
                    OnPropertyChanged("RepairCalCycle");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Crib property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Crib", 0)]

        public short? Crib
        {
            // Derived from CribBin by validation; changing it directly rebuilds CribBin and
            // Station. ComputeLocalTransTime uses it, as 0 when null, to find the site profile.
            get
            {
                return _crib;
            }
            internal set
            {
                if (_crib != value)
                {
                    OnPropertyChanging("Crib", _crib, "_crib");
                    _crib = value;
                    OnPropertyChanged("Crib");
                }
            }
        }

        /// <summary>
        /// Gets or sets the LotNo property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Lot No", 14)]
        
        public int? LotNo
        {
            get
            {
                return _lotNo;
            }
            internal set
            {
                if (_lotNo != value)
                {
                    OnPropertyChanging("LotNo", _lotNo, "_lotNo");
                    _lotNo = value;
                    OnPropertyChanged("LotNo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the UsageType property of TRANS
        /// </summary>

        [ReadOnly(true)]
        
        public byte? UsageType
        {
            get
            {
                return _usageType;
            }
            internal set
            {
                if (_usageType != value)
                {
                    OnPropertyChanging("UsageType", _usageType, "_usageType");
                    _usageType = value;
                    OnPropertyChanged("UsageType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the UsageCribBin property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Usage CribBin", 16)]

        public string UsageCribBin
        {
            get
            {
                return _usageCribBin;
            }
            internal set
            {
                if (_usageCribBin != value)
                {
                    OnPropertyChanging("UsageCribBin", _usageCribBin, "_usageCribBin");
                    _usageCribBin = value;
                    OnPropertyChanged("UsageCribBin");
                }
            }
        }

        /// <summary>
        /// Gets or sets the UsageItemNumber property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Usage Item Number", 15)]

        public string UsageItemNumber
        {
            get
            {
                return _usageItemNumber;
            }
            internal set
            {
                if (_usageItemNumber != value)
                {
                    OnPropertyChanging("UsageItemNumber", _usageItemNumber, "_usageItemNumber");
                    _usageItemNumber = value;
                    OnPropertyChanged("UsageItemNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ReservationNo property of TRANS
        /// </summary>

        [ReadOnly(true)]
        
        public int? ReservationNo
        {
            get
            {
                return _reservationNo;
            }
            internal set
            {
                if (_reservationNo != value)
                {
                    OnPropertyChanging("ReservationNo", _reservationNo, "_reservationNo");
                    _reservationNo = value;
                    OnPropertyChanged("ReservationNo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SubType property of TRANS
        /// </summary>

        [ReadOnly(true)]
        
        public int? SubType
        {
            get
            {
                return _subType;
            }
            internal set
            {
                if (_subType != value)
                {
                    OnPropertyChanging("SubType", _subType, "_subType");
                    _subType = value;
                    OnPropertyChanged("SubType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the OtherSiteNo property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Site No", 22)]

        public int? OtherSiteNo
        {
            get
            {
                return _otherSiteNo;
            }
            internal set
            {
                if (_otherSiteNo != value)
                {
                    OnPropertyChanging("OtherSiteNo", _otherSiteNo, "_otherSiteNo");
                    _otherSiteNo = value;
                    OnPropertyChanged("OtherSiteNo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CycleCountClassNo property of TRANS
        /// </summary>

        [ReadOnly(true)]
        
        public int? CycleCountClassNo
        {
            get
            {
                return _cycleCountClassNo;
            }
            internal set
            {
                if (_cycleCountClassNo != value)
                {
                    OnPropertyChanging("CycleCountClassNo", _cycleCountClassNo, "_cycleCountClassNo");
                    _cycleCountClassNo = value;
                    OnPropertyChanged("CycleCountClassNo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ExpectedAccuracy property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Expected Accuracy (%)", 21)]

        public int? ExpectedAccuracy
        {
            get
            {
                return _expectedAccuracy;
            }
            internal set
            {
                if (_expectedAccuracy != value)
                {
                    OnPropertyChanging("ExpectedAccuracy", _expectedAccuracy, "_expectedAccuracy");
                    _expectedAccuracy = value;
                    OnPropertyChanged("ExpectedAccuracy");
                }
            }
        }

        /// <summary>
        /// Gets or sets the TransRFIDNo property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("RFID No.", -1)]

        public int? TransRFIDNo
        {
            // A non-zero value exempts the transaction from the CribBin requirement.
            get
            {
                return _transRFIDNo;
            }
            internal set
            {
                if (_transRFIDNo != value)
                {
                    OnPropertyChanging("TransRFIDNo", _transRFIDNo, "_transRFIDNo");
                    _transRFIDNo = value;
                    OnPropertyChanged("TransRFIDNo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the LocalTransDate property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Date (Local)", -1)]
        
        public DateTime? LocalTransDate
        {
            get
            {
                return _localTransDate;
            }
            internal set
            {
                if (_localTransDate != value)
                {
                    OnPropertyChanging("LocalTransDate", _localTransDate, "_localTransDate");
                    _localTransDate = value;
                    // Written by ComputeLocalTransTime with Transdate converted to the crib site's
                    // zone, and trimmed to whole seconds like Transdate.
                    Utilities.StripMilliseconds(ref _localTransDate);
                    OnPropertyChanged("LocalTransDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CribOutOfStock property of TRANS
        /// </summary>

        [ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("Crib Out of Stock", -1)]

        public bool? CribOutOfStock
        {
            get
            {
                return _cribOutOfStock;
            }
            // Public setter, but no XTRAN warning rule is registered for this property.
            set
            {
                if (_cribOutOfStock != value)
                {
                    OnPropertyChanging("CribOutOfStock", _cribOutOfStock, "_cribOutOfStock");
                    _cribOutOfStock = value;
                    OnPropertyChanged("CribOutOfStock");
                }
            }
        }

        /// <summary>
        /// Gets the Description1 property of TRANS
        /// </summary>

        [ValviVik.CribMaster.Util.DisplayColumn("Description", 7)]
        public string Description1
        {
            // Description1, Description2 and ItemClass have no property setter; their fields are
            // written by the IObjectHelper indexer.
            get
            {
                return _description1;
            }
        }

        /// <summary>
        /// Gets the Description2 property of TRANS
        /// </summary>

        public string Description2
        {
            get
            {
                return _description2;
            }
        }

        /// <summary>
        /// Gets the ItemClass property of TRANS
        /// </summary>

        [ValviVik.CribMaster.Util.DisplayColumn("Group", -1)]
        public string ItemClass
        {
            get
            {
                return _itemClass;
            }
        }
        #endregion
        /// <summary>
        /// Backing fields named as the mapper sees them. Each name string also appears in the
        /// indexer cases, in the OnPropertyChanging calls and, for some, in IsDirtyField lookups,
        /// so renaming one means changing all of those together.
        /// </summary>
        private int _transnumber;
		private string _station;
		private string _bin;
		private string _item;
		private string _oldItem;
		private string _employee;
		private string _user1;
		private string _user3;
		private string _user2;
		private string _user4;
		private decimal? _cost;
		private int? _quantity;
		private DateTime? _transdate;
		private string _transtime;
		private string _type;
		private string _typeDescription;
		private int? _binqty;
		private string _user5;
		private string _serialID;
		private string _user6;
		private string _relatedKey;
		private short? _status;
		private string _cribBin;
		private int? _batchId;
		private string _issuedTo;
		private int? _consignment;
		private string _otherCribBin;
		private int? _wONo;
		private int? _transUsage;
		private short? _repairCalCycle;
		private short? _crib;
		private int? _lotNo;
		private byte? _usageType;
		private string _usageCribBin;
		private string _usageItemNumber;
		private int? _reservationNo;
		private int? _subType;
		private int? _otherSiteNo;
		private int? _cycleCountClassNo;
		private int? _expectedAccuracy;
		private int? _transRFIDNo;
		private DateTime? _localTransDate;
		private bool? _cribOutOfStock;
		private string _description1;
		private string _description2;
		private string _itemClass;

        #region UserTableFields Support

        /// <summary>
        /// Null until the IUserTableDataCache property first builds it; IsCacheLoaded tests this
        /// field for null.
        /// </summary>
        private ValviVik.CribMaster.Data.Util.UserTableDataCache _userTableDataCache;
        #endregion

        #region Custom Lookups for Virtual and Lazy Fields

        /// <summary>
        /// LightWeightDescription<EMPLOYEE> is automatically created to support the lazy field EmployeeName
        /// </summary>
        private ValviVik.CribMaster.Data.Util.LightWeightDescription<EMPLOYEE> _employeeName;
        /// <summary>
        /// LightWeightDescription<EMPLOYEE> is automatically created to support the lazy field IssuedToName
        /// </summary>
        private ValviVik.CribMaster.Data.Util.LightWeightDescription<EMPLOYEE> _issuedToName;


        /// <summary>
        /// Protected, so code outside the class hierarchy must use Create or the mapper rather than
        /// this constructor.
        /// </summary>
        protected TRANS()
            {
            }
        /// <summary>
        /// Passes startTracking to the base constructor unchanged.
        /// </summary>
        public TRANS(bool startTracking) : base(startTracking)
            {
            }
        /// <summary>
        /// Boxed int key; UpdateAndSetBatchId casts it back to int and uses it as a batch id.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
          return _transnumber;
        }
        /// <summary>
        /// Gives the key's field name, matching the "_transnumber" indexer case, not a column name.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_transnumber";
        }

        #endregion

        #region IObjectHelper

        /// <summary>
        /// Reads and writes fields by field name for the mapper. A name that matches no case goes
        /// to IObjectHelperUnknownGet or IObjectHelperUnknownSet.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                // Returns the raw field boxed, without notifications; a nullable field with no
                // value comes back as null.
                switch (memberName)
                {
                    case "_transnumber": return _transnumber;
                    case "_station": return _station;
                    case "_bin": return _bin;
                    case "_item": return _item;
                    case "_oldItem": return _oldItem;
                    case "_employee": return _employee;
                    case "_user1": return _user1;
                    case "_user3": return _user3;
                    case "_user2": return _user2;
                    case "_user4": return _user4;
                    case "_cost": return _cost;
                    case "_quantity": return _quantity;
                    case "_transdate": return _transdate;
                    case "_transtime": return _transtime;
                    case "_type": return _type;
                    case "_typeDescription": return _typeDescription;
                    case "_binqty": return _binqty;
                    case "_user5": return _user5;
                    case "_serialID": return _serialID;
                    case "_user6": return _user6;
                    case "_relatedKey": return _relatedKey;
                    case "_status": return _status;
                    case "_cribBin": return _cribBin;
                    case "_batchId": return _batchId;
                    case "_issuedTo": return _issuedTo;
                    case "_consignment": return _consignment;
                    case "_otherCribBin": return _otherCribBin;
                    case "_wONo": return _wONo;
                    case "_transUsage": return _transUsage;
                    case "_repairCalCycle": return _repairCalCycle;
                    case "_crib": return _crib;
                    case "_lotNo": return _lotNo;
                    case "_usageType": return _usageType;
                    case "_usageCribBin": return _usageCribBin;
                    case "_usageItemNumber": return _usageItemNumber;
                    case "_reservationNo": return _reservationNo;
                    case "_subType": return _subType;
                    case "_otherSiteNo": return _otherSiteNo;
                    case "_cycleCountClassNo": return _cycleCountClassNo;
                    case "_expectedAccuracy": return _expectedAccuracy;
                    case "_transRFIDNo": return _transRFIDNo;
                    case "_localTransDate": return _localTransDate;
                    case "_cribOutOfStock": return _cribOutOfStock;
                    case "_description1": return _description1;
                    case "_description2": return _description2;
                    case "_itemClass": return _itemClass;
                    default:
                        return this.IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // During loading a null value is dropped instead of written, so the field keeps
                // what it already holds; for _transnumber that means its int default of 0.
                if (value == null && base.IsLoading)
                    return;
                switch (memberName)
                {
                    // Each cast is an unboxing conversion, so the boxed value must be exactly the
                    // field's type. For example, an Int64 for _transnumber or an Int32 for _status
                    // raises InvalidCastException.
                    case "_transnumber": _transnumber = (int)value; break;
                    case "_station": _station = (string)value; break;
                    case "_bin": _bin = (string)value; break;
                    case "_item": _item = (string)value; break;
                    case "_oldItem": _oldItem = (string)value; break;
                    case "_employee": _employee = (string)value; break;
                    case "_user1": _user1 = (string)value; break;
                    case "_user3": _user3 = (string)value; break;
                    case "_user2": _user2 = (string)value; break;
                    case "_user4": _user4 = (string)value; break;
                    case "_cost": _cost = (decimal?)value; break;
                    case "_quantity": _quantity = (int?)value; break;
                    case "_transdate": _transdate = (DateTime?)value; break;
                    case "_transtime": _transtime = (string)value; break;
                    case "_type": _type = (string)value; break;
                    case "_typeDescription": _typeDescription = (string)value; break;
                    case "_binqty": _binqty = (int?)value; break;
                    case "_user5": _user5 = (string)value; break;
                    case "_serialID": _serialID = (string)value; break;
                    case "_user6": _user6 = (string)value; break;
                    case "_relatedKey": _relatedKey = (string)value; break;
                    case "_status": _status = (short?)value; break;
                    case "_cribBin": _cribBin = (string)value; break;
                    case "_batchId": _batchId = (int?)value; break;
                    case "_issuedTo": _issuedTo = (string)value; break;
                    case "_consignment": _consignment = (int?)value; break;
                    case "_otherCribBin": _otherCribBin = (string)value; break;
                    case "_wONo": _wONo = (int?)value; break;
                    case "_transUsage": _transUsage = (int?)value; break;
                    case "_repairCalCycle": _repairCalCycle = (short?)value; break;
                    case "_crib": _crib = (short?)value; break;
                    case "_lotNo": _lotNo = (int?)value; break;
                    case "_usageType": _usageType = (byte?)value; break;
                    case "_usageCribBin": _usageCribBin = (string)value; break;
                    case "_usageItemNumber": _usageItemNumber = (string)value; break;
                    case "_reservationNo": _reservationNo = (int?)value; break;
                    case "_subType": _subType = (int?)value; break;
                    case "_otherSiteNo": _otherSiteNo = (int?)value; break;
                    case "_cycleCountClassNo": _cycleCountClassNo = (int?)value; break;
                    case "_expectedAccuracy": _expectedAccuracy = (int?)value; break;
                    case "_transRFIDNo": _transRFIDNo = (int?)value; break;
                    case "_localTransDate": _localTransDate = (DateTime?)value; break;
                    case "_cribOutOfStock": _cribOutOfStock = (bool?)value; break;
                    case "_description1": _description1 = (string)value; break;
                    case "_description2": _description2 = (string)value; break;
                    case "_itemClass": _itemClass = (string)value; break;
                    default:
                        this.IObjectHelperUnknownSet(memberName, value);
                        break;
                }
            }
        }
        #endregion 

        #region ChildProperties

        /// <summary>
        /// Managed property for the detail list; OnSave checks FieldManager.FieldExists on it
        /// before it reads the list.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<TRANSDETAIL>> TransDetailListProperty = RegisterProperty<WORMapperBusinessListBase<TRANSDETAIL>>(new PropertyInfo<WORMapperBusinessListBase<TRANSDETAIL>>("TransDetailList"));

        /// <summary>
        /// Gets the TransDetailList property which is declared in a ChildListProperty.
        /// </summary>
        [Browsable(false)]
        public WORMapperBusinessListBase<TRANSDETAIL> TransDetailList
        {
            // Fetched through GetRelatedChildList. The cascade rule in
            // AddClassReferentialIntegrityRules links these TRANSDETAIL rows to this transaction
            // through TransNo.
            get
            {
                return GetRelatedChildList<TRANSDETAIL>(TransDetailListProperty);
            }
        }

        #endregion



    }
}
