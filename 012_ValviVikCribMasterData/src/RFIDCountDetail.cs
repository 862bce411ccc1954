/*
 * Maps one detail row of an RFID count: a tag value with its hit count and its first and last seen
 * times, tied to a session by RFIDCountSessionNo. Wilson ORMapper reads and writes the six fields
 * by name through the IObjectHelper indexer and skips the setters. Application code uses the
 * public setters, and each one calls OnPropertyChanging before and OnPropertyChanged after a
 * change, but only when the value differs. Both timestamps go through Utilities.StripMilliseconds
 * when set through a property. RFIDCountDetailNo is the identity key, settable only inside the
 * assembly, and it drives GetPrimaryKeyValue and CompareTo.
 */
using System;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    #region Main Class

    /// <summary>
    /// RFIDCountDetail persitent class.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DataObject(true)]
    public class RFIDCountDetail : PersistBase<ValviVik.CribMaster.Data.RFIDCountDetail>, IObjectHelper, IComparable<ValviVik.CribMaster.Data.RFIDCountDetail>
    {
		#region Private Fields
		
		private int _rFIDCountDetailNo;
		/// <summary>
		/// Key of the session this detail belongs to. It is a plain int, so it cannot hold null.
		/// </summary>
		private int _rFIDCountSessionNo;
		private string _rFID;
		private System.Nullable<int> _hits;
		private System.Nullable<System.DateTime> _firstSeen;
		private System.Nullable<System.DateTime> _lastSeen;

		#endregion
		
		#region Public Properties

		[System.ComponentModel.DataObjectField(true,true)]
		[System.ComponentModel.ReadOnly(true)]
		public int RFIDCountDetailNo
		{
			get{return _rFIDCountDetailNo;}
			internal set
			{
				if (_rFIDCountDetailNo != value){
					OnPropertyChanging("RFIDCountDetailNo", _rFIDCountDetailNo, "_rFIDCountDetailNo");
					_rFIDCountDetailNo = value;
					OnPropertyChanged("RFIDCountDetailNo");
				}
			}
		}

		/// <summary>
		/// Unlike the key, this property and the ones after it have public setters, so callers can
		/// fill them before saving.
		/// </summary>
		public int RFIDCountSessionNo
		{
			get{return _rFIDCountSessionNo;}
			set
			{
				if (_rFIDCountSessionNo != value){
					OnPropertyChanging("RFIDCountSessionNo", _rFIDCountSessionNo, "_rFIDCountSessionNo");
					_rFIDCountSessionNo = value;
					OnPropertyChanged("RFIDCountSessionNo");
				}
			}
		}

		public string RFID
		{
			get{return _rFID;}
			set
			{
				if (_rFID != value){
					OnPropertyChanging("RFID", _rFID, "_rFID");
					_rFID = value;
					OnPropertyChanged("RFID");
				}
			}
		}

		public System.Nullable<int> Hits
		{
			get{return _hits;}
			set
			{
				if (!(System.Object.Equals(_hits, value))){
					OnPropertyChanging("Hits", _hits, "_hits");
					_hits = value;
					OnPropertyChanged("Hits");
				}
			}
		}

		public System.Nullable<System.DateTime> FirstSeen
		{
			get{return _firstSeen;}
			set
			{
				// The equality check runs on the value as passed in, before StripMilliseconds
				// adjusts the stored copy. A new value that differs only in the part the helper
				// trims therefore still counts as a change and raises both notifications.
				if (!(System.Object.Equals(_firstSeen, value))){
					OnPropertyChanging("FirstSeen", _firstSeen, "_firstSeen");
					_firstSeen = value;
					Utilities.StripMilliseconds(ref _firstSeen);
					OnPropertyChanged("FirstSeen");
				}
			}
		}

		public System.Nullable<System.DateTime> LastSeen
		{
			get{return _lastSeen;}
			set
			{
				if (!(System.Object.Equals(_lastSeen, value))){
					OnPropertyChanging("LastSeen", _lastSeen, "_lastSeen");
					_lastSeen = value;
					Utilities.StripMilliseconds(ref _lastSeen);
					OnPropertyChanged("LastSeen");
				}
			}
		}

		#endregion
		
		#region Constructors for startTracking and non-startTracking

		protected RFIDCountDetail() {} // Used by ORM Data Source
		public RFIDCountDetail (bool startTracking) : base(startTracking) { }

		#endregion

		#region GetPrimaryKeyValue and GetPrimaryKeyMember

        public override object GetPrimaryKeyValue()
        {
            return this._rFIDCountDetailNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_rFIDCountDetailNo";
        }

        #endregion

        #region IObjectHelper impelementation

        object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_rFIDCountDetailNo": return _rFIDCountDetailNo;
					case "_rFIDCountSessionNo": return _rFIDCountSessionNo;
					case "_rFID": return _rFID;
					case "_hits": return _hits;
					case "_firstSeen": return _firstSeen;
					case "_lastSeen": return _lastSeen;
					default: throw new Exception(string.Format("Mapping: {0} Get is missing member case {1}", "IObjectHelper", memberName));
				}
			}
			set
			{
				// This guard keeps loaded NULL columns away from the casts. For _hits, _firstSeen
				// and _lastSeen the field then keeps its prior value, which is null on a fresh
				// object.
				if (value == null && IsLoading == true) return; // Reading database NULL value, no need to set default member value
				switch (memberName)
				{
					case "_rFIDCountDetailNo": _rFIDCountDetailNo = (int)value; break;
					case "_rFIDCountSessionNo": _rFIDCountSessionNo = (int)value; break;
					case "_rFID": _rFID = (string)value; break;
					case "_hits": _hits = (System.Nullable<int>)value; break;
					// Values set here are stored as given, because StripMilliseconds runs only in
					// the property setters and not on this path.
					case "_firstSeen": _firstSeen = (System.Nullable<System.DateTime>)value; break;
					case "_lastSeen": _lastSeen = (System.Nullable<System.DateTime>)value; break;
					default: throw new Exception(string.Format("Mapping: {0} Set is missing member case {1}", "IObjectHelper", memberName));
				}
			}
		}
		#endregion


        /// <summary>
        /// Compares keys only. Fields such as RFID or Hits play no part, so two objects with the
        /// same key compare equal.
        /// </summary>
        public int CompareTo(ValviVik.CribMaster.Data.RFIDCountDetail other)
        {
            if(this._rFIDCountDetailNo == other._rFIDCountDetailNo)
            {
                return 0;
            }
            else if(this._rFIDCountDetailNo > other._rFIDCountDetailNo)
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
