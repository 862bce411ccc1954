/*
 * Maps one row of RFID activity data to an object through Wilson ORMapper. RFIDActivityNo is the
 * identity key, and RFIDTransNo and RFID are held as read-only values. The mapper reads and writes
 * the three fields by name through the explicit IObjectHelper indexer, which bypasses the property
 * setters. Code in the same assembly goes through the internal setters instead, and these raise
 * change notifications only when a value really differs. Instances sort by key through CompareTo.
 */
using System;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    #region Main Class

    /// <summary>
    /// RFIDACTIVITY persitent class.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DataObject(true)]
    public class RFIDACTIVITY: PersistBase<ValviVik.CribMaster.Data.RFIDACTIVITY>, IObjectHelper, IComparable<ValviVik.CribMaster.Data.RFIDACTIVITY>
    {
		#region Private Fields
		
		/// <summary>
		/// Identity value. Its field name as a string is also used by GetPrimaryKeyMember, the
		/// indexer and the change notifications, so renaming the field means changing all of them.
		/// </summary>
		private int _rFIDActivityNo;
		private System.Nullable<int> _rFIDTransNo;
		private string _rFID;

		#endregion
		
		#region Public Properties

		[System.ComponentModel.DataObjectField(true,true)]
		[System.ComponentModel.ReadOnly(true)]
		public int RFIDActivityNo
		{
			get{return _rFIDActivityNo;}
			internal set
			{
				if (_rFIDActivityNo != value){
					OnPropertyChanging("RFIDActivityNo", _rFIDActivityNo, "_rFIDActivityNo");
					_rFIDActivityNo = value;
					OnPropertyChanged("RFIDActivityNo");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public System.Nullable<int> RFIDTransNo
		{
			get{return _rFIDTransNo;}
			internal set
			{
				// Object.Equals compares the boxed nullable values, so null against null counts as
				// equal and no notification is raised.
				if (!(System.Object.Equals(_rFIDTransNo, value))){
					OnPropertyChanging("RFIDTransNo", _rFIDTransNo, "_rFIDTransNo");
					_rFIDTransNo = value;
					OnPropertyChanged("RFIDTransNo");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public string RFID
		{
			get{return _rFID;}
			internal set
			{
				if (_rFID != value){
					OnPropertyChanging("RFID", _rFID, "_rFID");
					_rFID = value;
					OnPropertyChanged("RFID");
				}
			}
		}

		#endregion
		
		#region Constructors for startTracking and non-startTracking

		protected RFIDACTIVITY() {} // Used by ORM Data Source
		public RFIDACTIVITY (bool startTracking) : base(startTracking) { }

		#endregion

		#region GetPrimaryKeyValue and GetPrimaryKeyMember
		
		public override object GetPrimaryKeyValue()
		{
			return this._rFIDActivityNo;
		}
		
		protected override string GetPrimaryKeyMember()
		{
			return "_rFIDActivityNo";
		}

        #endregion

        #region IObjectHelper impelementation

        object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_rFIDActivityNo": return _rFIDActivityNo;
					case "_rFIDTransNo": return _rFIDTransNo;
					case "_rFID": return _rFID;
					default: throw new Exception(string.Format("Mapping: {0} Get is missing member case {1}", "IObjectHelper", memberName));
				}
			}
			set
			{
				// The null check comes before the switch, so the unboxing casts below are not
				// reached for NULL columns during a load.
				if (value == null && IsLoading == true) return; // Reading database NULL value, no need to set default member value
				switch (memberName)
				{
					case "_rFIDActivityNo": _rFIDActivityNo = (int)value; break;
					case "_rFIDTransNo": _rFIDTransNo = (System.Nullable<int>)value; break;
					case "_rFID": _rFID = (string)value; break;
					default: throw new Exception(string.Format("Mapping: {0} Set is missing member case {1}", "IObjectHelper", memberName));
				}
			}
		}

		#endregion


        /// <summary>
        /// Orders by key ascending: keys 5 and 9 give -1, keys 9 and 5 give 1, and equal keys give
        /// 0.
        /// </summary>
        public int CompareTo(ValviVik.CribMaster.Data.RFIDACTIVITY other)
        {
            if (this._rFIDActivityNo == other._rFIDActivityNo)
            {
                return 0;
            }
            else if (this._rFIDActivityNo > other._rFIDActivityNo)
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
