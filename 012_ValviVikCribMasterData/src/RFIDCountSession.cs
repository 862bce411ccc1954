/*
 * Maps one RFID count session row, which holds a crib number, an employee ID and an optional
 * scheduled time; RFIDCountDetail carries a field with the same RFIDCountSessionNo name. The
 * identity key has an internal setter. The other three properties are public and raise change
 * notifications around each real change, and the scheduled time goes through
 * Utilities.StripMilliseconds after assignment. Wilson ORMapper fills and reads the four fields by
 * name through the IObjectHelper indexer without going through the setters.
 */
using System;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    #region Main Class

    /// <summary>
    /// RFIDCountSession persitent class.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DataObject(true)]
    public class RFIDCountSession : PersistBase<ValviVik.CribMaster.Data.RFIDCountSession>, IObjectHelper, IComparable<ValviVik.CribMaster.Data.RFIDCountSession>
    {
		#region Private Fields
		
		private int _rFIDCountSessionNo;
		/// <summary>
		/// Stored as a non-nullable int, so a NULL crib read during a load leaves it at 0 on a new
		/// object.
		/// </summary>
		private int _crib;
		private string _employeeID;
		private System.Nullable<System.DateTime> _scheduledTime;

		#endregion
		
		#region Public Properties

		[System.ComponentModel.DataObjectField(true,true)]
		[System.ComponentModel.ReadOnly(true)]
		public int RFIDCountSessionNo
		{
			get{return _rFIDCountSessionNo;}
			internal set
			{
				if (_rFIDCountSessionNo != value){
					OnPropertyChanging("RFIDCountSessionNo", _rFIDCountSessionNo, "_rFIDCountSessionNo");
					_rFIDCountSessionNo = value;
					OnPropertyChanged("RFIDCountSessionNo");
				}
			}
		}

		public int Crib
		{
			get{return _crib;}
			set
			{
				if (_crib != value){
					OnPropertyChanging("Crib", _crib, "_crib");
					_crib = value;
					OnPropertyChanged("Crib");
				}
			}
		}

		public string EmployeeID
		{
			get{return _employeeID;}
			set
			{
				// The != operator compares strings by value, so assigning equal text raises no
				// notification.
				if (_employeeID != value){
					OnPropertyChanging("EmployeeID", _employeeID, "_employeeID");
					_employeeID = value;
					OnPropertyChanged("EmployeeID");
				}
			}
		}

		public System.Nullable<System.DateTime> ScheduledTime
		{
			get{return _scheduledTime;}
			set
			{
				if (!(System.Object.Equals(_scheduledTime, value))){
					OnPropertyChanging("ScheduledTime", _scheduledTime, "_scheduledTime");
					_scheduledTime = value;
					// Stripping happens after the equality check and before OnPropertyChanged, so
					// listeners see the adjusted value.
					Utilities.StripMilliseconds(ref _scheduledTime);
					OnPropertyChanged("ScheduledTime");
				}
			}
		}

		#endregion
		
		#region Constructors for startTracking and non-startTracking

		protected RFIDCountSession() {} // Used by ORM Data Source
		public RFIDCountSession (bool startTracking) : base(startTracking) { }

		#endregion

		#region GetPrimaryKeyValue and GetPrimaryKeyMember

        public override object GetPrimaryKeyValue()
        {
            return this._rFIDCountSessionNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_rFIDCountSessionNo";
        }

        #endregion

        #region IObjectHelper impelementation

        object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_rFIDCountSessionNo": return _rFIDCountSessionNo;
					case "_crib": return _crib;
					case "_employeeID": return _employeeID;
					case "_scheduledTime": return _scheduledTime;
					default: throw new Exception(string.Format("Mapping: {0} Get is missing member case {1}", "IObjectHelper", memberName));
				}
			}
			set
			{
				// NULLs during a load return early, so on that path the int casts for
				// _rFIDCountSessionNo and _crib never see null.
				if (value == null && IsLoading == true) return; // Reading database NULL value, no need to set default member value
				switch (memberName)
				{
					case "_rFIDCountSessionNo": _rFIDCountSessionNo = (int)value; break;
					case "_crib": _crib = (int)value; break;
					case "_employeeID": _employeeID = (string)value; break;
					case "_scheduledTime": _scheduledTime = (System.Nullable<System.DateTime>)value; break;
					// Unknown member names throw with the name in the message, so the mapping and
					// this switch must name the same fields.
					default: throw new Exception(string.Format("Mapping: {0} Set is missing member case {1}", "IObjectHelper", memberName));
				}
			}
		}

		#endregion


        /// <summary>
        /// Orders ascending by session key; for example, keys 12 and 3 give 1.
        /// </summary>
        public int CompareTo(ValviVik.CribMaster.Data.RFIDCountSession other)
        {
            if(this._rFIDCountSessionNo == other._rFIDCountSessionNo)
            {
                return 0;
            }
            else if(this._rFIDCountSessionNo > other._rFIDCountSessionNo)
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
