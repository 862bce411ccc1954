/*
 * Defines a persisted record tied to a crib-bin string, a quantity, a unit cost and an optional
 * transaction number, and exposes it to data binding. Each property setter reports the old value
 * and its backing-field name through OnPropertyChanging before storing the new value, then raises
 * OnPropertyChanged. The IObjectHelper indexer reads and writes the same backing fields by field
 * name with no notifications; those names are the ones GetPrimaryKeyMember and OnPropertyChanging
 * use. The transaction number is the key for a TRANS object fetched through a registered
 * dependency property, and InitialQty and TypeDescription read from that object. Records sort by
 * BinFIFONo.
 */
using System;
using System.Data; // System.Data.IDbCommand
using Csla; // BusinessBase
using Csla.WORMapper; // BusinessBase
using Csla.WORMapper.Util;
using Wilson.ORMapper; // IObjectHelper
using ValviVik.CribMaster.Data.Util;
using Csla.Validation;
using ValviVik.CribMaster.Util;
using System.ComponentModel;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [DataObject(true)]
    public class BINFIFO : PersistBase<BINFIFO>, IObjectHelper, IComparable<BINFIFO>
    {
        private int? _binFIFOTransNo;
        private string _binFIFOCribBin;
        private byte _binFIFOType;
        private int _binFIFOQuantity;
        private DateTime _binFIFODate;
        private byte _binFIFOStatus;
        private decimal? _binFIFOCost;
        private int _binFIFONo;

		/// <summary>
		/// Builds the instance with the protected parameterless constructor instead of going
		/// through DataPortal_Create, so BinFIFODate is not set to the current time and no rules
		/// are checked.
		/// </summary>
		public static BINFIFO NullReference()
		{
			return new BINFIFO();
		}    
        
        /// <summary>
        /// The base call runs first, then the date is set with milliseconds dropped by its setter.
        /// CheckRules runs last, so the StringRequired rule on BinFIFOCribBin marks a fresh object
        /// invalid until a crib-bin is entered.
        /// </summary>
        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();
            BinFIFODate = Csla.WORMapper.Util.DateTimeHelper.Now;
            ValidationRules.CheckRules();
        }

        #region DependencyProperties	        
        #region TRANSDependency
        /// <summary>
        /// Pairs TransObject with BinFIFOTransNo as its key property. The cast restores the typed
        /// info that GetDependencyProperty needs.
        /// </summary>
        private static readonly DependencyPropertyInfo<TRANS, int?> TRANSObjectProperty = (DependencyPropertyInfo<TRANS, int?>)RegisterProperty<TRANS>(
            new DependencyPropertyInfo<TRANS, int?>("TransObject", "BinFIFOTransNo"));

        /// <summary>
        /// Returns a TransObject object from lookup list by calling GetParentObject directly
        /// </summary>
        [Browsable(false)]
		public TRANS TransObject
        {
        	get 
            {
                // Passes the current BinFIFOTransNo, so changing that number leads to a different
                // TRANS lookup on the next read.
                return GetDependencyProperty<TRANS, int?>(TRANSObjectProperty, BinFIFOTransNo);
                
            }
        }
        #endregion
        #endregion
        
    	[Browsable(true)]
    	public int? InitialQty
    	{
    		get
    		{
    			if (TransObject != null)
    			{
    				// Negative transaction quantities become positive, so -12 yields 12. A linked
    				// transaction with a null quantity yields 0, while no linked transaction
    				// yields null.
    				return Math.Abs(TransObject.Quantity ?? 0);
    			}
    			else
    			{
    				return null;
    			}
    		}
    	}

    	[Browsable(true)]
    	public string TypeDescription
    	{
    		get
    		{
    			if (TransObject != null)
    			{
    				return TransObject.TypeDescription;
    			}
    			else
    			{
    				// Returns an empty string rather than null when no transaction is linked, so
    				// bound text columns stay blank.
    				return string.Empty;
    			}
    		}
    	}

        /// <summary>
        /// Calculate total cost of the binfifo
        /// </summary>
        [Browsable(true)]
        public decimal TotalCost
        {
            get 
            {
                // A null cost counts as zero. A cost of 2.50 with quantity 4 gives 10.00, and a
                // null cost gives 0 for any quantity.
                return (BinFIFOCost ?? 0.0M) * BinFIFOQuantity;
            }
        }
        

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Both rules name their properties by string, so renaming BinFIFOCribBin or
            // BinFIFOQuantity needs these strings changed too. The second rule fails any negative
            // quantity, while 0 passes.
            ValidationRules.AddRule(CommonRules.StringRequired, "BinFIFOCribBin");
            ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs("BinFIFOQuantity", 0));
        }

        #region Properties
        [DisplayColumn("Trans No.", 5)]
        public int? BinFIFOTransNo
        {
            get { return _binFIFOTransNo; }
            set
            {
                if (_binFIFOTransNo != value)
                {
                    // The third argument is the backing-field name, the same key the IObjectHelper
                    // indexer switches on.
                    OnPropertyChanging("BinFIFOTransNo", _binFIFOTransNo, "_binFIFOTransNo");
                    _binFIFOTransNo = value;
                    OnPropertyChanged("BinFIFOTransNo");
                }
            }
        }

        [DisplayColumn("Crib-Bin", 0)]
        public string BinFIFOCribBin
        {
            get { return _binFIFOCribBin; }
            set
            {
                if (_binFIFOCribBin != value)
                {
                    OnPropertyChanging("BinFIFOCribBin", _binFIFOCribBin, "_binFIFOCribBin");
                    _binFIFOCribBin = value;
                    OnPropertyChanged("BinFIFOCribBin");
                }
            }
        }

        [DisplayColumn("Type", 4)]
        public byte BinFIFOType
        {
            get { return _binFIFOType; }
            set
            {
                if (_binFIFOType != value)
                {
                    OnPropertyChanging("BinFIFOType", _binFIFOType, "_binFIFOType");
                    _binFIFOType = value;
                    OnPropertyChanged("BinFIFOType");
                }
            }
        }

        [DisplayColumn("Quantity", 1)]
        public int BinFIFOQuantity
        {
            get { return _binFIFOQuantity; }
            set
            {
                if (_binFIFOQuantity != value)
                {
                    OnPropertyChanging("BinFIFOQuantity", _binFIFOQuantity, "_binFIFOQuantity");
                    _binFIFOQuantity = value;
                    OnPropertyChanged("BinFIFOQuantity");
                }
            }
        }

        [DisplayColumn("Date", 3)]
        public DateTime BinFIFODate
        {
            get { return _binFIFODate; }
            set
            {
                if (_binFIFODate != value)
                {
                    OnPropertyChanging("BinFIFODate", _binFIFODate, "_binFIFODate");
                    _binFIFODate = value;
                    // Milliseconds are stripped after the store and before OnPropertyChanged, so
                    // listeners see the truncated time, for example 10:15:30.750 becomes 10:15:30.
                    Utilities.StripMilliseconds(ref _binFIFODate);
                    OnPropertyChanged("BinFIFODate");
                }
            }
        }

        public byte BinFIFOStatus
        {
            get { return _binFIFOStatus; }
            set
            {
                if (_binFIFOStatus != value)
                {
                    OnPropertyChanging("BinFIFOStatus", _binFIFOStatus, "_binFIFOStatus");
                    _binFIFOStatus = value;
                    OnPropertyChanged("BinFIFOStatus");
                }
            }
        }

        [DisplayColumn("Cost", 2)]
        public decimal? BinFIFOCost
        {
            get { return _binFIFOCost; }
            set
            {
                if (_binFIFOCost != value)
                {
                    OnPropertyChanging("BinFIFOCost", _binFIFOCost, "_binFIFOCost");
                    _binFIFOCost = value;
                    OnPropertyChanged("BinFIFOCost");
                }
            }
        }

        /// <summary>
        /// Marks BinFIFONo as the primary key and identity column for data binding. It is read-only
        /// to binding and can be set only from inside this assembly.
        /// </summary>
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        [DisplayColumn("No.", 6)]
        public int BinFIFONo
        {
            get { return _binFIFONo; }
            internal set
            {
                if (_binFIFONo != value)
                {
                    OnPropertyChanging("BinFIFONo", _binFIFONo, "_binFIFONo");
                    _binFIFONo = value;
                    OnPropertyChanged("BinFIFONo");
                }
            }
        }
        #endregion

        protected BINFIFO()
        {
        }

        public BINFIFO(bool startTracking) : base(startTracking)
        {
        }

        /// <summary>
        /// Must stay in step with GetPrimaryKeyMember, which names the backing field holding this
        /// same value.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _binFIFONo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_binFIFONo";
        }

        #region IObjectHelper Members
        /// <summary>
        /// Any name without a case throws, so a new mapped field needs a case in both the getter
        /// and the setter.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_binFIFOTransNo": return _binFIFOTransNo;
                    case "_binFIFOCribBin": return _binFIFOCribBin;
                    case "_binFIFOType": return _binFIFOType;
                    case "_binFIFOQuantity": return _binFIFOQuantity;
                    case "_binFIFODate": return _binFIFODate;
                    case "_binFIFOStatus": return _binFIFOStatus;
                    case "_binFIFOCost": return _binFIFOCost;
                    case "_binFIFONo": return _binFIFONo;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null value leaves the field as it is, so a null quantity stays
                // 0 instead of failing the int unbox. Outside loading, null into a non-nullable
                // field such as _binFIFOQuantity throws at the cast.
                if (value == null && IsLoading)
                {
                    return;
                }
                switch (memberName)
                {
                    // Each cast unboxes, so the boxed type must match exactly; a boxed short for
                    // _binFIFOType throws because only a byte unboxes to byte.
                    case "_binFIFOTransNo": _binFIFOTransNo = (int?)value; break;
                    case "_binFIFOCribBin": _binFIFOCribBin = (string)value; break;
                    case "_binFIFOType": _binFIFOType = (byte)value; break;
                    case "_binFIFOQuantity": _binFIFOQuantity = (int)value; break;
                    case "_binFIFODate": _binFIFODate = (DateTime)value; break;
                    case "_binFIFOStatus": _binFIFOStatus = (byte)value; break;
                    case "_binFIFOCost": _binFIFOCost = (decimal?)value; break;
                    case "_binFIFONo": _binFIFONo = (int)value; break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        #endregion

        /// <summary>
        /// Orders ascending by BinFIFONo. Equal keys return 0, for example two unsaved records that
        /// both still hold 0.
        /// </summary>
        public int CompareTo(BINFIFO other)
        {
            if (_binFIFONo == other._binFIFONo)
            {
                return 0;
            }
            return _binFIFONo > other._binFIFONo ? 1 : -1;
        }
    }
}
