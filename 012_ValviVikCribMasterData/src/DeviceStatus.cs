/*
 * Business object for one device status row keyed by an integer DeviceStatusNo, holding host name,
 * status and notify-status bytes, a device type as text, comments and two timestamps. Setters skip
 * unchanged values and wrap the write in OnPropertyChanging and OnPropertyChanged with the field
 * name the IObjectHelper indexer also uses, so the mapper and the property layer work on the same
 * members. The two date setters pass the stored value through Utilities.StripMilliseconds after
 * the assignment. No business or referential rules are added, and instances order by
 * DeviceStatusNo.
 */
using System;
using System.ComponentModel;
using Csla.Validation;
using Wilson.ORMapper;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
	[Serializable()]
    [DataObject(true)]
	public class DeviceStatus : PersistBase<DeviceStatus>, IObjectHelper, IComparable<DeviceStatus>
	{

        #region Business Methods

        #region Class Variables
        private string _hostName;
        private byte? _status;
        private DateTime? _lastCheckIn;
        private string _comments;
        /// <summary>
        /// Text here, unlike the byte? DeviceType in DeviceRouting.
        /// </summary>
        private string _deviceType;
        /// <summary>
        /// Non-nullable, so a new object starts with key 0.
        /// </summary>
        private int _deviceStatusNo;
        private byte? _notifyStatus;
        private DateTime? _notifyStatusDate;
        #endregion

        #region Private Properties
        #endregion

        #region Public Properties
        public string HostName
        {
            get { return _hostName; }
            set 
			{
				// Equal values return early, so assigning the current value raises no change
				// events.
				if (_hostName != value)
				{
					OnPropertyChanging("HostName", _hostName, "_hostName");
					_hostName = value;
					OnPropertyChanged("HostName");
                }
            }
        }

        public byte? Status
        {
            get { return _status; }
            set 
			{
				if (_status != value)
				{
					OnPropertyChanging("Status", _status, "_status");
					_status = value;
					OnPropertyChanged("Status");
                }
            }
        }

        public DateTime? LastCheckIn
        {
            get { return _lastCheckIn; }
            set 
            {
				if (_lastCheckIn != value)
				{
					OnPropertyChanging("LastCheckIn", _lastCheckIn, "_lastCheckIn");
					_lastCheckIn = value;
                    // Runs after OnPropertyChanging and after the comparison, so that comparison
                    // uses the value as passed in, not the adjusted one.
                    Utilities.StripMilliseconds(ref _lastCheckIn);
					OnPropertyChanged("LastCheckIn");
                }
            }
        }

        public string Comments
        {
            get { return _comments; }
            set 
			{
				if (_comments != value)
				{
					OnPropertyChanging("Comments", _comments, "_comments");
					_comments = value;
					OnPropertyChanged("Comments");
                }
            }
        }

        public string DeviceType
        {
            get { return _deviceType; }
            set 
			{
				if (_deviceType != value)
				{
					OnPropertyChanging("DeviceType", _deviceType, "_deviceType");
					_deviceType = value;
					OnPropertyChanged("DeviceType");
                }
            }
        }

        /// <summary>
        /// DataObjectField(true, true) marks the key as primary and identity.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DeviceStatusNo
        {
            get { return _deviceStatusNo; }
            set 
			{
				if (_deviceStatusNo != value)
				{
					OnPropertyChanging("DeviceStatusNo", _deviceStatusNo, "_deviceStatusNo");
					_deviceStatusNo = value;
					OnPropertyChanged("DeviceStatusNo");
                }
            }
        }

        public byte? NotifyStatus
        {
            get { return _notifyStatus; }
            set 
			{
				if (_notifyStatus != value)
				{
					OnPropertyChanging("NotifyStatus", _notifyStatus, "_notifyStatus");
					_notifyStatus = value;
					OnPropertyChanged("NotifyStatus");
                }
            }
        }

        public DateTime? NotifyStatusDate
        {
            get { return _notifyStatusDate; }
            set 
            {
				if (_notifyStatusDate != value)
				{
					OnPropertyChanging("NotifyStatusDate", _notifyStatusDate, "_notifyStatusDate");
					_notifyStatusDate = value;
                    Utilities.StripMilliseconds(ref _notifyStatusDate);
					OnPropertyChanged("NotifyStatusDate");
                }
            }
        }
        #endregion

        #region Public Methods
        #endregion

        #region Construction
        protected DeviceStatus() {}
		/// <summary>
		/// Passes startTracking straight to the PersistBase constructor.
		/// </summary>
		public DeviceStatus(bool startTracking):base(startTracking){}

		#endregion

		#region Data Access
		#endregion

		#region Referential Integrity
		#region Class Methods
		#endregion
		#endregion

		#region Business Rules
		#endregion

		#region ObjectHelper Methods
		public override object GetPrimaryKeyValue()
		{
			return _deviceStatusNo;
		}
		
		/// <summary>
		/// Returns the field name so it matches the indexer keys.
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{
			return "_deviceStatusNo";
		}

		#endregion
		#endregion

		#region Object Model Mapping

		#region IObjectHelper Members

		/// <summary>
		/// The mapper reaches fields by field name; an unknown name throws, so a new field needs a
		/// case in both get and set.
		/// </summary>
		object IObjectHelper.this[string memberName] 
		{
			get 
			{
				switch (memberName) 
				{
					case "_hostName":
						return _hostName;
					case "_status":
						return _status;
					case "_lastCheckIn":
						return _lastCheckIn;
					case "_comments":
						return _comments;
					case "_deviceType":
						return _deviceType;
					case "_deviceStatusNo":
						return _deviceStatusNo;
					case "_notifyStatus":
						return _notifyStatus;
					case "_notifyStatusDate":
						return _notifyStatusDate;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			// Unboxing needs the exact boxed type, e.g. a boxed int for "_status" throws
			// InvalidCastException.
			set 
			{
                // give a chance to IsLoading to restore nullable value types to their
                // uninitialized state (types are "object" here for boxing reasons)
                if (value == null && IsLoading)
				{
					return;
				}

				switch (memberName) 
				{
					case "_hostName":
						_hostName = (string)value;
                        break;
                    case "_status":
                        _status = (byte?)value;
                        break;
                    case "_lastCheckIn":
                        _lastCheckIn = (DateTime?)value;
                        break;
                    case "_comments":
                        _comments = (string)value;
                        break;
                    case "_deviceType":
                        _deviceType = (string)value;
                        break;
                    case "_deviceStatusNo":
                        // Unboxing null to int throws, so a null key is only tolerated while
                        // IsLoading, where the early return skips it.
                        _deviceStatusNo = (int)value;
                        break;
                    case "_notifyStatus":
                        _notifyStatus = (byte?)value;
                        break;
                    case "_notifyStatusDate":
                        _notifyStatusDate = (DateTime?)value;
                        break;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		#endregion
        #endregion

        #region IComparable<DeviceStatus> Members

        public int CompareTo(DeviceStatus other)
        {
            // Compares instead of subtracting, so int.MinValue against 1 still gives -1 with no
            // overflow; other must not be null.
            return this._deviceStatusNo == other._deviceStatusNo ? 0 : (this._deviceStatusNo > other._deviceStatusNo ? 1 : -1);
        }

        #endregion
    }
}
