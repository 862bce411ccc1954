/*
 * Maps one row of RFID last-seen history, keyed by RFIDLastSeenHistoryNo: a tag number, a reader
 * name, first and last seen dates and a free-text comment. Unlike the other RFID classes it also
 * implements ISupportCustomFields. Member names the indexer does not know go to
 * IObjectHelperUnknownGet and IObjectHelperUnknownSet instead of throwing, and GetCustomFieldNames
 * returns the names RetrieveBase keeps for this type. Five properties carry DisplayColumn
 * attributes with a caption and a number. Setters raise change notifications only for real
 * changes, and the two date setters pass the stored value through Utilities.StripMilliseconds.
 */
using System;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    #region Main Class

    /// <summary>
    /// RFIDLastSeenHistory persitent class.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DataObject(true)]
    public class RFIDLastSeenHistory : PersistBase<ValviVik.CribMaster.Data.RFIDLastSeenHistory>, ISupportCustomFields, IObjectHelper, IComparable<ValviVik.CribMaster.Data.RFIDLastSeenHistory>
    {
			public const int TRACKING_DISABLED = 0;
			public const int TRACKING_SERIALIZED = 1;
			public const int TRACKING_ALL = 2;

		#region Private Fields
		
		private int _rFIDLastSeenHistoryNo;
		private int _rFIDNo;
		private string _rFIDReaderName;
		private System.Nullable<System.DateTime> _rFIDDateLastSeen;
		private string _rFIDNotation;
		private System.Nullable<System.DateTime> _rFIDDateFirstSeen;

		#endregion

		#region GetCustomFieldNames
		
		/// <summary>
		/// Static, so callers can get the custom field names before any row is loaded. The list
		/// itself comes from RetrieveBase.
		/// </summary>
		public static string[] GetCustomFieldNames()
		{
			return RetrieveBase<ValviVik.CribMaster.Data.RFIDLastSeenHistory>._CustomFieldNames;
		}
		
		#endregion
		
		#region Public Properties

		/// <summary>
		/// The DisplayColumn numbers run from 0 to 4 across the five attributed properties. The key
		/// carries 3, after Name (0), Last Seen Date (1) and Comment (2), and before First Seen
		/// Date (4).
		/// </summary>
		[System.ComponentModel.DataObjectField(true,true)]
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("No.", 3)]
		public int RFIDLastSeenHistoryNo
		{
			get{return _rFIDLastSeenHistoryNo;}
			internal set
			{
				if (_rFIDLastSeenHistoryNo != value){
					OnPropertyChanging("RFIDLastSeenHistoryNo", _rFIDLastSeenHistoryNo, "_rFIDLastSeenHistoryNo");
					_rFIDLastSeenHistoryNo = value;
					OnPropertyChanged("RFIDLastSeenHistoryNo");
				}
			}
		}

		/// <summary>
		/// A plain non-nullable int, and the only property here without a DisplayColumn attribute.
		/// </summary>
		public int RFIDNo
		{
			get{return _rFIDNo;}
			set
			{
				if (_rFIDNo != value){
					OnPropertyChanging("RFIDNo", _rFIDNo, "_rFIDNo");
					_rFIDNo = value;
					OnPropertyChanged("RFIDNo");
				}
			}
		}

		[DisplayColumn("Name", 0)]
		public string RFIDReaderName
		{
			get{return _rFIDReaderName;}
			set
			{
				if (_rFIDReaderName != value){
					OnPropertyChanging("RFIDReaderName", _rFIDReaderName, "_rFIDReaderName");
					_rFIDReaderName = value;
					OnPropertyChanged("RFIDReaderName");
				}
			}
		}

		[DisplayColumn("Last Seen Date", 1)]
		public System.Nullable<System.DateTime> RFIDDateLastSeen
		{
			get{return _rFIDDateLastSeen;}
			set
			{
				if (!(System.Object.Equals(_rFIDDateLastSeen, value))){
					OnPropertyChanging("RFIDDateLastSeen", _rFIDDateLastSeen, "_rFIDDateLastSeen");
					_rFIDDateLastSeen = value;
					// Runs after assignment and before OnPropertyChanged, so listeners and later
					// reads see the value as the helper leaves it. The change test above used the
					// raw incoming value.
					Utilities.StripMilliseconds(ref _rFIDDateLastSeen);
					OnPropertyChanged("RFIDDateLastSeen");
				}
			}
		}

		[DisplayColumn("Comment", 2)]
		public string RFIDNotation
		{
			get{return _rFIDNotation;}
			set
			{
				if (_rFIDNotation != value){
					OnPropertyChanging("RFIDNotation", _rFIDNotation, "_rFIDNotation");
					_rFIDNotation = value;
					OnPropertyChanged("RFIDNotation");
				}
			}
		}

		[DisplayColumn("First Seen Date", 4)]
		public System.Nullable<System.DateTime> RFIDDateFirstSeen
		{
			get{return _rFIDDateFirstSeen;}
			set
			{
				if (!(System.Object.Equals(_rFIDDateFirstSeen, value))){
					OnPropertyChanging("RFIDDateFirstSeen", _rFIDDateFirstSeen, "_rFIDDateFirstSeen");
					_rFIDDateFirstSeen = value;
					Utilities.StripMilliseconds(ref _rFIDDateFirstSeen);
					OnPropertyChanged("RFIDDateFirstSeen");
				}
			}
		}

		#endregion
		
		#region Constructors for startTracking and non-startTracking

		protected RFIDLastSeenHistory() {} // Used by ORM Data Source
		public RFIDLastSeenHistory (bool startTracking) : base(startTracking) { }

		#endregion

		#region GetPrimaryKeyValue and GetPrimaryKeyMember
		
		public override object GetPrimaryKeyValue()
		{
			return this._rFIDLastSeenHistoryNo;
		}
		
		protected override string GetPrimaryKeyMember()
		{
			return "_rFIDLastSeenHistoryNo";
		}

		#endregion
		
		#region IObjectHelper impelementation

		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_rFIDLastSeenHistoryNo": return _rFIDLastSeenHistoryNo;
					case "_rFIDNo": return _rFIDNo;
					case "_rFIDReaderName": return _rFIDReaderName;
					case "_rFIDDateLastSeen": return _rFIDDateLastSeen;
					case "_rFIDNotation": return _rFIDNotation;
					case "_rFIDDateFirstSeen": return _rFIDDateFirstSeen;
					// Names outside the six mapped fields go to IObjectHelperUnknownGet instead of
					// raising an exception as the other RFID classes do. What happens to them then
					// depends on the base class.
					default: return IObjectHelperUnknownGet(memberName);
				}
			}
			set
			{
				// This guard also covers unknown names, so during a load a NULL custom value is
				// never passed to IObjectHelperUnknownSet.
				if (value == null && IsLoading == true) return; // Reading database NULL value, no need to set default member value
				switch (memberName)
				{
					case "_rFIDLastSeenHistoryNo": _rFIDLastSeenHistoryNo = (int)value; break;
					case "_rFIDNo": _rFIDNo = (int)value; break;
					case "_rFIDReaderName": _rFIDReaderName = (string)value; break;
					case "_rFIDDateLastSeen": _rFIDDateLastSeen = (System.Nullable<System.DateTime>)value; break;
					case "_rFIDNotation": _rFIDNotation = (string)value; break;
					case "_rFIDDateFirstSeen": _rFIDDateFirstSeen = (System.Nullable<System.DateTime>)value; break;
					default: IObjectHelperUnknownSet(memberName, value); break;
				}
			}
		}

		#endregion


        /// <summary>
        /// Sorts by history key only; for example, 7 against 7 gives 0 even if the reader names
        /// differ.
        /// </summary>
        public int CompareTo(ValviVik.CribMaster.Data.RFIDLastSeenHistory other)
        {
            if (this._rFIDLastSeenHistoryNo == other._rFIDLastSeenHistoryNo)
            {
                return 0;
            }
            else if (this._rFIDLastSeenHistoryNo > other._rFIDLastSeenHistoryNo)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }        
    }
    #endregion
}
