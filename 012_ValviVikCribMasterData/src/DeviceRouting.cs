/*
 * Business object for one device routing row, keyed by a string device id, holding host, port,
 * crib, type, status and an inactive flag. Each public setter skips unchanged values; otherwise it
 * wraps the field write in OnPropertyChanging and OnPropertyChanged, passing the same field name
 * the IObjectHelper indexer uses, so the mapper and the property layer work on the same members. A
 * new object gets its defaults in DataPortal_Create, after which the rules from AddBusinessRules
 * are checked. A static helper counts active devices of one type, and a Restrict rule links rows
 * to DeviceSettings by DeviceID.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;
using Wilson.ORMapper;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// DataObject(true) exposes the class to data-source designers; PersistBase is generic over
	/// this same type.
	/// </summary>
	[Serializable()]
    [DataObject(true)]
    public class DeviceRouting : PersistBase<DeviceRouting>, IObjectHelper, IComparable<DeviceRouting>
	{
        #region Business Methods

        /// <summary>
        /// The underlying type is byte so a member fits the byte? DeviceType field; the base names
        /// run None 0, Mobile 1, Vending 2, LPRReader 3, LPRService 4, RemoteVend 5, Integration 6.
        /// </summary>
        public enum DeviceTypes : byte { None, Mobile, Vending, LPRReader, LPRService, RemoteVend, Integration,
            // Second names used by the LPR provider: its readers (TCP/IP) and its service host.
            TcpIp = LPRReader, ApplicationServer = LPRService,
            // Second names used by the REST API and the agent; the API's own device kinds follow Integration.
            Unknown = None, MobileClient = Mobile, MWXRadio = Mobile, RemoteVending = RemoteVend, CmIntegration = Integration,
            /// <summary>
            /// Aliases share numbers, e.g. TcpIp, LicensePlateReader and LPRReader are all 3, so
            /// ToString on a shared value may give any of those names; Softkey is Integration + 1 =
            /// 7, then Web 8, Server 9, CmScanner 10.
            /// </summary>
            LicensePlateReader = LPRReader, Softkey = Integration + 1, Web, Server, CmScanner };

        #region Class Variables

        /// <summary>
        /// Primary key, returned by GetPrimaryKeyValue and named "_deviceID" in the indexer and in
        /// GetPrimaryKeyMember.
        /// </summary>
        private string _deviceID;
        private string _hostID;
        /// <summary>
        /// Three states; GetRegisteredDeviceCount treats null the same as false, i.e. as active.
        /// </summary>
        private bool? _deviceInactive;
        private int? _hostPortNumber;
        private string _comments;
        private int? _deviceCrib;
        /// <summary>
        /// Stored as a raw byte, not as DeviceTypes, so callers cast, e.g.
        /// (byte)DeviceTypes.Vending gives 2.
        /// </summary>
        private byte? _deviceType;
        private byte? _status;
        #endregion

        #region Private Properties
        #endregion

        #region Public Properties

        /// <summary>
        /// DataObjectField(true, false) marks a primary key that is not an identity, so the id is
        /// set by the caller; the DisplayColumn numbers run 0 to 6 but not in declaration order, as
        /// HostPortNumber is 2 and Inactive is 3.
        /// </summary>
        [DisplayColumn("Device ID", 0)]
        [System.ComponentModel.DataObjectField(true, false)]
        public string DeviceID
        {
            get { return _deviceID; }
            set 
            {
                // Equal values return early, so assigning the current value raises no change
                // events.
                if (_deviceID != value)
                {
                    // The third argument must match the indexer's case label for this field, since
                    // it names the member by its field name.
                    OnPropertyChanging("DeviceID", _deviceID, "_deviceID");
                    _deviceID = value;
                    OnPropertyChanged("DeviceID");
                }
            }
        }

        [DisplayColumn("Host ID", 1)]
        public string HostID
        {
            get { return _hostID; }
            set 
            {
                if (_hostID != value)
                {
                    OnPropertyChanging("HostID", _hostID, "_hostID");
                    _hostID = value;
                    OnPropertyChanged("HostID");
                }
            }
        }

		[DisplayColumn("Inactive", 3)]
        public bool? DeviceInactive
        {
            get { return _deviceInactive; }
            set 
            {
				// Lifted comparison treats null and false as different, so setting false over null
				// still raises the events.
				if (_deviceInactive != value)
				{
					OnPropertyChanging("DeviceInactive", _deviceInactive, "_deviceInactive");
					_deviceInactive = value;
					OnPropertyChanged("DeviceInactive");
                }
            }
        }

        [DisplayColumn("Host Port Number", 2)]
        public int? HostPortNumber
        {
            get { return _hostPortNumber; }
            set 
            {
				if (_hostPortNumber != value)
				{
					OnPropertyChanging("HostPortNumber", _hostPortNumber, "_hostPortNumber");
					_hostPortNumber = value;
					OnPropertyChanged("HostPortNumber");
                }
            }
        }

        [DisplayColumn("Comment", 4)]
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

        [DisplayColumn("Crib", 5)]
        public int? DeviceCrib
        {
            get { return _deviceCrib; }
            set 
			{
				if (_deviceCrib != value)
				{
					OnPropertyChanging("DeviceCrib", _deviceCrib, "_deviceCrib");
					_deviceCrib = value;
					OnPropertyChanged("DeviceCrib");
                }
            }
        }

        /// <summary>
        /// Holds one of the DeviceTypes byte values; nothing here checks that a set value is a
        /// defined member.
        /// </summary>
        [DisplayColumn("Device Type", 6)]
        public byte? DeviceType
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
        /// Unlike the other public properties, Status has no DisplayColumn and no validation rule.
        /// </summary>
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

        #endregion
        #region Public Methods




        #endregion

        #region Construction
        /// <summary>
        /// Protected, so code outside the class and its subclasses cannot create it with new.
        /// </summary>
        protected DeviceRouting() {}

        protected override void  DataPortal_Create()
        {
            base.DataPortal_Create();

            // Fields are set directly, bypassing the setters, so these defaults raise no change
            // events; DeviceType starts at 0 (None).
            _deviceInactive = false;
            _deviceType = (byte)DeviceTypes.None;
 
            // throw a "create" event for initial validation checking
            ValidationRules.CheckRules();
        }
        #endregion

        #region Data Access
        #endregion

        #region Referential Integrity
        /// <summary>
        /// Example: GetRegisteredDeviceCount(DeviceTypes.TcpIp) fills the filter with 3, the same
        /// as LPRReader, and rows whose DEVICEINACTIVE is NULL or 0 both count.
        /// </summary>
        public static int GetRegisteredDeviceCount(DeviceTypes type)
        {
             return Count("DEVICETYPE={0} AND (DEVICEINACTIVE IS NULL OR DEVICEINACTIVE=0)", (byte)type);
        }

        #region Class Methods
        private static void AddClassReferentialIntegrityRules()
        {
            // Names DeviceSettings as the related table, joined on DeviceID, with the Restrict
            // rule.
            IMPLEMENT_RELATEDTABLEEX("DeviceSettings", "DeviceID", IntegrityRule.Restrict);

        }
        #endregion

        /// <summary>
        /// Override hook that hands off to the static helper above.
        /// </summary>
        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }

        #endregion

        #region Business Rules


        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // HostID must be supplied; HostPortNumber then gets a required check plus a 0 to
            // ushort.MaxValue range, so -1 and 70000 both break a rule while 0 and 65535 pass.
            ValidationRules.AddRule(CommonRules.StringRequired, "HostID");
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "HostPortNumber");
            ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("HostPortNumber", 0));
            ValidationRules.AddRule(CustomRules.NullableIntegerMaxValue<int>, new CommonRules.IntegerMaxValueRuleArgs("HostPortNumber", ushort.MaxValue));
        }

        #endregion

        #region ObjectHelper Methods

        public override object GetPrimaryKeyValue()
        {
            return _deviceID;
        }
		
        /// <summary>
        /// Returns the field name, not the property name, to match the indexer keys.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
			return "_deviceID";
        }

        #endregion

        #endregion

        #region Object Model Mapping

        #region IObjectHelper Members

        /// <summary>
        /// The mapper reaches fields by field name; a name with no case throws, so a new field
        /// needs a case in both get and set.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_deviceID":
                        return _deviceID;
                    case "_hostID":
                        return _hostID;
                    case "_deviceInactive":
                        return _deviceInactive;
                    case "_hostPortNumber":
                        return _hostPortNumber;
                    case "_comments":
                        return _comments;
                    case "_deviceCrib":
                        return _deviceCrib;
                    case "_deviceType":
                        return _deviceType;
                    case "_status":
                        return _status;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            // Unboxing needs the exact boxed type, so a boxed long for "_hostPortNumber" or a
            // boxed int for "_deviceType" throws InvalidCastException.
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
                    case "_deviceID":
                        _deviceID = (string)value;
                        break;
                    case "_hostID":
                        _hostID = (string)value;
                        break;
                    case "_deviceInactive":
                        _deviceInactive = (bool?)value;
                        break;
                    case "_hostPortNumber":
                        _hostPortNumber = (int?)value;
                        break;
                    case "_comments":
                        _comments = (string)value;
                        break;
                    case "_deviceCrib":
                        _deviceCrib = (int?)value;
                        break;
                    case "_deviceType":
                        _deviceType = (byte?)value;
                        break;
                    case "_status":
                        _status = (byte?)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion
        #endregion
        #region IComparable<DeviceRouting> Members

        public int CompareTo(DeviceRouting other)
        {
            // Orders by DeviceID with string.Compare; a null id sorts before any non-null one, and
            // other is dereferenced, so it must not be null.
            return string.Compare(this._deviceID, other._deviceID); 
        }

        #endregion
    }
}
