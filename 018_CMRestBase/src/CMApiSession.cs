/*
 * Holds the state of one device's API session, which is serialized by data contract and in binary
 * form into a stored BinaryImage. The constructor records the device, role and device type and
 * starts a license manager. The license manager is not serialized, so CheckSessionLicensing
 * re-creates it when missing before it picks a license check by device type. UpdateSessionActivity
 * stamps the activity time and writes the whole session into its BinaryImage, keeping that record
 * in the global in-memory cache. Employee is looked up lazily by UserId through a single-object
 * cache.
 */
namespace CMRestBase
{
    using Csla.WORMapper.Util;
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Security;
    using System.Security.Principal;
    using System.Web;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract()]
    public class CMApiSession
    {
        public const string SessionKey = "CmSession";

        // Using the de-facto practice of tracking Token Type as a separate variable.
        public enum tokenTypes : byte { Temporary = 0, Registered = 1, }

        #region Members

        /// <summary>
        /// Created on first use by either Employee accessor.
        /// </summary>
        private SingleObjectCache<ValviVik.CribMaster.Data.EMPLOYEE> _emp;


        [NonSerialized, IgnoreDataMember]
        private ApiLicenseManager _licenseManager = null;

        [IgnoreDataMember]
        private object _syncLock = new object();

        #endregion Members

        #region Constructors

        internal CMApiSession()
        {
            /* require use of parameterized constructor */
        }

        public CMApiSession(string deviceId ,ValviVik.CribMaster.BOL.ContextHelper.ApplicationRoleType role, ValviVik.CribMaster.Data.DeviceRouting.DeviceTypes deviceType)
            : this()
        {
             DeviceId = deviceId;
             // Role and device type are stored as ints; CheckSessionLicensing and
             // InitiateLicenseManager cast the role back, and DeviceType is compared against the
             // enum values.
             ApplicationRole = (int)role;
             DeviceType = (int)deviceType;

            // The license manager is started right away for this device id.
            InitiateLicenseManager(DeviceId);
        }
        #endregion Constructors

        #region Properties 

        [DataMember]
        public string DeviceId { get; private set; }


        [DataMember]
        public string AppId { get; set; }

        [DataMember]
        public string SiteId { get; set; }

        [DataMember]
        public int? Crib { get; set; }

        [DataMember]
        public string UserId { get; internal set; }

        [DataMember]
        public string Token { get; internal set; }

        [DataMember]
        public tokenTypes TokenType { get; internal set; }

        [DataMember]
        public int ApplicationRole { get; set; }

        [DataMember]
        public int DeviceType { get; set; }

        /// <summary>
        /// Has no DataMember, so data-contract serialization leaves it out; UpdateSessionActivity
        /// sets it.
        /// </summary>
        public DateTime LastActivity { get; internal set; }

        [IgnoreDataMember]
        internal int BinaryImageNo { get; set; }

        /// <summary>
        /// Authenticated using EmployeeId (1st attempt) OR LDAP OR Windows ID
        /// </summary>
        [IgnoreDataMember]
        public ValviVik.CribMaster.BOL.WxUser.WxIdentity WxId { get; internal set; }

        [IgnoreDataMember]
        public ValviVik.CribMaster.Data.EMPLOYEE Employee
        {
            get
            {
                if (_emp == null)
                    _emp = new SingleObjectCache<ValviVik.CribMaster.Data.EMPLOYEE>();

                // The lookup key is whatever UserId holds at the moment of the read.
                return _emp.GetObject(this.UserId);
            }
            protected set
            {
                if (_emp == null)
                    _emp = new SingleObjectCache<ValviVik.CribMaster.Data.EMPLOYEE>();

                _emp.ObjectReference = value;
                // The setter also copies the employee's Id into UserId so that later getter
                // lookups match; value must not be null.
                this.UserId = value.Id;
            }
        }



        private ApiLicenseManager LicenseManager
        {
            get { return _licenseManager; }
            set { _licenseManager = value; }
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext c)
        {
            // The '_syncLock' MUST be re-initialized after deserializing the object from session state. 
            _syncLock = new object();
        }

        #endregion Properties

        #region Methods

        public void UpdateSessionActivity()
        {
            // Allow only one thread to enter this code block (i.e. this session object) at a time.
            lock (_syncLock)
            {
                // DateTime.Now gives local time.
                LastActivity = DateTime.Now;

                try
                {
                    // One cache entry per stored session, for example image 42 gives
                    // "UpdateSessionActivity-42".
                    string key = string.Format("UpdateSessionActivity-{0}", this.BinaryImageNo);

                    var obj = ValviVik.CribMaster.BOL.Util.InMemoryCache.Global.Get<ValviVik.CribMaster.Data.BinaryImage>(key);

                    bool isNewObj = obj == null;

                    // On a cache miss, the record is loaded from the database by image number.
                    if (obj == null)
                        obj = ValviVik.CribMaster.Data.BinaryImage.Get(this.BinaryImageNo);

                    // DateCreated on the image record is used to carry the last activity time.
                    obj.DateCreated = this.LastActivity;

                    // Serialize the object into a byte array to store in the table
                    ValviVik.CribMaster.BOL.Util.BinaryImageHelper<ValviVik.CribMaster.Data.BinaryImage>.SerializeBinary(obj, this);

                    // Save runs only for a record just loaded on a cache miss; when the record
                    // came from the cache, the updated cached instance is only stored back into
                    // the cache.
                    if (isNewObj)
                        obj = obj.Save();

                    ValviVik.CribMaster.BOL.Util.InMemoryCache.Global.Set<ValviVik.CribMaster.Data.BinaryImage>(key, obj);
                }
                catch
                {
                    throw;
                }
            }
        }

        public bool CheckSessionLicensing()
        {
            // Validate and clean up HttpContext object. This Save Point is needed somehow CostTool throws InvalidNReferenceException at some point.
            if (HttpContext.Current != null && HttpContext.Current.Session == null)
                HttpContext.Current = null;


            // Restores this session's role into ContextHelper before any license work.
            ValviVik.CribMaster.BOL.ContextHelper.ApplicationRole = (ValviVik.CribMaster.BOL.ContextHelper.ApplicationRoleType)ApplicationRole;

            // Re-creates the manager when it was lost, for example after deserialization.
            if (LicenseManager == null)
                InitiateLicenseManager(DeviceId);

            // The device type selects the check. Web uses the mobile services license, and any
            // type other than the three listed uses CheckLicensing(false). Each branch returns
            // false when no manager exists.
            if (DeviceType == (int)ValviVik.CribMaster.Data.DeviceRouting.DeviceTypes.RemoteVending)
                    return LicenseManager != null ? LicenseManager.CheckIntegrationLicense() : false;
            else if (DeviceType == (int)ValviVik.CribMaster.Data.DeviceRouting.DeviceTypes.Softkey )
                    return LicenseManager != null ? LicenseManager.CheckRemoteVendingLicense() : false;
            else if (DeviceType == (int)ValviVik.CribMaster.Data.DeviceRouting.DeviceTypes.Web )
                    return LicenseManager != null ? LicenseManager.CheckMobileServicesLicense() : false;
            else // any other kind of session.
                return LicenseManager != null ? LicenseManager.CheckLicensing(false) : false;
        }

        internal void InitiateLicenseManager(string deviceId)
        {
            // The role is set before the manager is constructed and initialized.
            ValviVik.CribMaster.BOL.ContextHelper.ApplicationRole = (ValviVik.CribMaster.BOL.ContextHelper.ApplicationRoleType)ApplicationRole;

            LicenseManager = new ApiLicenseManager(deviceId);
            LicenseManager.Initialize();
        }

        public void UnregisterDevice()
        {
            // Does nothing when no manager exists, as after deserialization with no license check
            // since.
            if (LicenseManager != null)
                LicenseManager.ReleaseCookie();
        }
        #endregion Methods
    }
}
