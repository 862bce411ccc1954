/*
 * DeviceSettings is a key/value settings row: a device id, a key name, and an optional int and an
 * optional string value, keyed by the integer _deviceSettingsNo. The mapper reads and writes all
 * five fields through the IObjectHelper indexer by field-name string. Setters raise change events
 * only on a real change, and CompareTo orders rows by the row number. Unlike the group classes, it
 * has no list class and no cache reset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Core;
using Csla.DataPortalClient;
using Wilson.ORMapper;
using Csla.WORMapper.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data
{
     /// <summary>
    /// An object of type <see cref="DeviceSettings" /> contains the data for a DeviceSettings.
    /// </summary>
    /// <completionlist cref="ValviVik.CribMaster.Data.DeviceSettings" /> 
    [Serializable]
    [System.ComponentModel.DataObject(true)]
    public class DeviceSettings : PersistBase<DeviceSettings>, IObjectHelper, IComparable<DeviceSettings>
    {
        private int _deviceSettingsNo;
        private string _deviceID;
        private string _keyName;
        /// <summary>
        /// Nullable, so a missing int value is held as null. The indexer unboxes with (int?), which
        /// accepts either a boxed int or null.
        /// </summary>
        private int? _int;
        private string _string;

        #region Database Members
        /// <summary>
        /// DataObjectField(true, true) flags the row number as key and identity.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
		public int DeviceSettingsNo
		{
			get { return _deviceSettingsNo; }
			set 
			{ 
				if ( _deviceSettingsNo != value)
				{
					OnPropertyChanging("DeviceSettingsNo",  _deviceSettingsNo, "_deviceSettingsNo");
					_deviceSettingsNo = value;
					OnPropertyChanged("DeviceSettingsNo");
				}
			}
		}
        public string DeviceID
		{
			get { return _deviceID; }
			set 
			{ 
				if ( _deviceID != value)
				{
					OnPropertyChanging("DeviceID",  _deviceID, "_deviceID");
					_deviceID = value;
					OnPropertyChanged("DeviceID");
				}
			}
		}
		public string KeyName
		{
			get { return _keyName; }
			set 
			{ 
				if ( _keyName != value)
				{
					OnPropertyChanging("KeyName",  _keyName, "_keyName");
					_keyName = value;
					OnPropertyChanged("KeyName");
				}
			}
		}
		public int? Int
		{
			get { return _int; }
			set 
			{ 
				// Lifted comparison: null against 5 counts as a change, while null against null
				// does not, so clearing an already empty value fires nothing.
				if ( _int != value)
				{
					OnPropertyChanging("Int",  _int, "_int");
					_int = value;
					OnPropertyChanged("Int");
				}
			}
		}
		public string String
		{
			get { return _string; }
			set 
			{ 
				if ( _string != value)
				{
					OnPropertyChanging("String",  _string, "_string");
					_string = value;
					OnPropertyChanged("String");
				}
			}
		}
		#endregion 

		#region Constructors
		/// <summary>
		/// The parameterless constructor is protected; outside code uses the public constructor,
		/// which passes startTracking on to the base.
		/// </summary>
		protected DeviceSettings() { /* require use of factory methods */ }
		public DeviceSettings( bool startTracking ) : base( startTracking ) { }
		#endregion

		#region Business Methods
		public override object GetPrimaryKeyValue() 
	    {
            return _deviceSettingsNo; 
	    }

        protected override string GetPrimaryKeyMember()
        {
            return "_deviceSettingsNo";
        }
		#endregion 

        #region IObjectHelper Members

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_deviceSettingsNo":
                        return _deviceSettingsNo;
                    case "_deviceID":
                        return _deviceID;
                    case "_keyName":
                        return _keyName;
                    case "_int":
                        return _int;
                    case "_string":
                        return _string;
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null while loading is skipped, so Int and String keep null when their columns
                // are null.
                if (value == null && IsLoading)
                    return;

                switch (memberName)
                {
                    case "_deviceSettingsNo":
                        _deviceSettingsNo = (int)value;
                        break;
                    case "_deviceID":
                        _deviceID = (string)value;
                        break;
                    case "_keyName":
                        _keyName = (string)value;
                        break;
                    case "_int":
                        _int = (int?)value;
                        break;
                    case "_string":
                        _string = (string)value;
                        break;
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        #endregion

        #region IComparable<DeviceSettings> Members

        /// <summary>
        /// Orders by _deviceSettingsNo: 2 against 9 gives -1. Device and key names do not affect
        /// the order.
        /// </summary>
        public int CompareTo(DeviceSettings other)
        {
            int retVal = 0;

            if (this._deviceSettingsNo == other._deviceSettingsNo)
                retVal = 0;
            else if (this._deviceSettingsNo > other._deviceSettingsNo)
                retVal = 1;
            else
                retVal = -1;

            return retVal;
        }

        #endregion

	}
}
